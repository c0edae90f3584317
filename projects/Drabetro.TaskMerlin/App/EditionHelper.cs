/*
 * Maps edition values to display names, serial strings and evaluation or licence captions, and
 * turns registration timestamps into dates. The first three characters of a serial choose the
 * edition. SerialFromEdition appends SerialSuffix to that prefix, so
 * EditionFromSerial(SerialFromEdition(e)) returns e for the five known editions. Evaluation text
 * is built from EvaluationPeriod results on the registration.
 */
using System;
using Drabetro.ProductLib;
using Drabetro.TaskMerlin;

namespace Drabetro.TaskMerlin.App{
	internal class EditionHelper{
    internal const string SerialSuffix = "04";

    /// <summary>
    /// Only TME and Professional count here, the same pair that GetEvaluationStatus treats as
    /// evaluations.
    /// </summary>
    internal static bool IsEvaluationEdition(Edition e){
      switch(e){
        case Edition.TME:
        case Edition.Professional:
          return true;
        default:
          return false;
      }
    }

    internal static bool IsProfessionalEvaluation(Edition e){
      return(e == Edition.Professional);
    }

    internal static string GetEditionName(Edition e){
        switch(e){
            case Edition.TME: return "Evaluation Edition";
            case Edition.Professional: return "Professional Evaluation Edition";
            case Edition.TMP: return "Preview Edition";
            case Edition.TMS: return "Personal Edition";
            case Edition.TMN: return "Professional Edition";
            default: return "Unknown Edition";
        }
    }

    internal static String GetEvaluationStatus(Edition e, TMReg i){
        switch(e){
            case Edition.TME:
            case Edition.Professional:
              // With two days left this yields bua's value followed by " Day Evaluation (2 days
              // left)"; with one day left it says "(1 day left)".
              String str = EvaluationPeriod.bua + " Day Evaluation";
              if(EvaluationPeriod.bil(i)){
                  str += " (Expired)";
              }
              else{
                int daysLeft = EvaluationPeriod.El(i);
                str = str + " (" + daysLeft + " day";
                if(daysLeft != 1){
                    str += "s";
                }
                str += " left)";
              }
              return str;
            default:
              return GetEditionName(e);
        }
    }

    internal static Edition EditionFromRegistration(TMReg o){
        return EditionFromSerial(o.Registration.PSerial);
    }

    internal static Edition EditionFromSerial(string e){
      // Serials shorter than three characters have no prefix, so they give NONE instead of making
      // Substring throw.
      if(e.Length < 3) return Edition.NONE;
      switch(e.Substring(0, 3)){
        case "TME": return Edition.TME;
        case "TMF": return Edition.Professional;
        case "TMP": return Edition.TMP;
        case "TMS": return Edition.TMS;
        case "TMN": return Edition.TMN;
      }
      return Edition.NONE;
    }


    internal static string SerialFromEdition(Edition e){
      // For example, Professional gives "TMF04"; an edition not listed gives an empty string.
      String str = SerialSuffix;
      switch(e){
        case Edition.TME:
          return "TME" + str;
        case Edition.Professional:
          return "TMF" + str;
        case Edition.TMP:
          return "TMP" + str;
        case Edition.TMS:
          return "TMS" + str;
        case Edition.TMN:
          return "TMN" + str;
      }
      return string.Empty;
    }

    internal static string SerialPrefixFromEdition(Edition e){
      String str = SerialFromEdition(e);
      // This drops the suffix; the empty string from an unknown edition passes through unchanged.
      if(str.Length > 3) return str.Substring(0, 3);
      return str;
    }

    internal static string SerialPrefixFromRegistration(TMReg i){
      String str = i.Registration.PSerial;
      // A serial shorter than three characters is returned whole, while EditionFromSerial treats
      // it as NONE.
      if(str.Length >= 3) return str.Substring(0, 3);
      return str;
    }

    /// <summary>
    /// The path is the same for every edition, so e has no effect.
    /// </summary>
    internal static string GetEulaPath(Edition e){
        return "WebHelp\\License\\Eula_TaskMerlin.htm";
    }


    internal static DateTime GetInstalledDate(TMReg o){
      // Installed is read as seconds counted from 0001-01-01 and scaled to ticks. A value outside
      // DateTime's range makes the constructor throw, and that case returns DateTime.MinValue.
      long l = o.Version.Installed * TimeSpan.TicksPerSecond;
      try{
        return new DateTime(l);
      }
      catch{
        return new DateTime(DateTime.MinValue.Ticks);
      }
    }

    internal static DateTime GetAcquiredDate(TMReg o){
      // The same seconds-to-ticks conversion as GetInstalledDate, applied to Acquired.
      long l = o.Registration.Acquired * TimeSpan.TicksPerSecond;
      try{
        return new DateTime(l);
      }
      catch{
        return new DateTime(DateTime.MinValue.Ticks);
      }
    }

    internal static string GetLicenseCaption(TMReg o, Edition e, string s){
      String str = string.Empty;
      // Only TMN and TMS leave the caption unchanged; every other edition, including TMP and NONE,
      // gets the evaluation text.
      switch(e){
        case Edition.TMN:
        case Edition.TMS:
          str = s;
          break;
        default:
          if(EvaluationPeriod.bil(o)){
            str = s + " (Your evaluation period has ended - please purchase TaskMerlin at www.productstore.example)";
          }
          else{
            int i = EvaluationPeriod.El(o);
            // For example, s "X", TME and 5 days gives "X (Evaluation Edition - 5 days
            // remaining)".
            str = s + " (" + GetEditionName(e) + " - " + i + " day";
            if(i != 1) str += "s";
            str += " remaining)";
          }
          break;
      }
      return str;
    }
	}
}
