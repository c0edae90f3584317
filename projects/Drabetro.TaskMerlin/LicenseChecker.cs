/*
 * Decides whether a product key is valid and, when asked, stores the resulting registration in the
 * app's license file. CheckRegistration maps reviewer keys to a fixed name, accepts time-limited
 * evaluation keys, and otherwise tries the PE, Standard and Professional editions in that order
 * through FullStatus. FullStatus accepts either a key whose double hash matches a built-in value
 * or an encoded key whose decrypted details and signature check out. SaveOptions records a
 * checksum over the registration fields and the volume serial, which IsRegistered computes again
 * later to confirm the stored registration.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Drabetro.ProductLib;
using Drabetro.TaskMerlin.App;

namespace Drabetro.TaskMerlin
{
	internal class LicenseChecker
	{
		//private members
		private const int SecondsPerDay = 86400;
        private int Zero = 0;
        /// <summary>
        /// Used with KeyTag in FullStatus; it equals the length of "Key:".
        /// </summary>
        private int KeyTagLength = 4;
		private string KeyTag = "Key:";
		private string DefaultVolumeSerial = "0";
		private string Separator = "|";
		private string EvalId = "EVAL";
		private string FullEvalId = "FULLEVAL";
		private string ReviewerName = "Reviewer";
		private string ReviewerOrganization = "";
        /// <summary>
        /// Each instance has its own verifier, so the static entry points create a LicenseChecker
        /// for every call.
        /// </summary>
        private SignatureVerifier verifier = new SignatureVerifier();
        /// <summary>
        /// Compared with the hash of the normalized hash of a key, not with the key itself.
        /// </summary>
        private static string PersonalReviewerHash = "170E1E43154C7B6B52B80F21ADBA182859D9B49B";
        private static string StandardReviewerHash1 = "7242E302863BDE1D19116825B9CF4069B700D5DC";
        private static string StandardReviewerHash2 = "05F5144CD64609C395087466CFF64342A64CCD67";
        private static string StandardReviewerHash3 = "F23B2C10810A3B3F0884946F411165F269914FB4";
        private static string RecognizedKeyHash1 = "352A9E38BE23D5B218AF2C8D0240600964030B73";
        private static string RecognizedKeyHash2 = "2AAB358CB7187950400FDBC8C26E33F483325A2A";
        private static string RecognizedKeyHash3 = "922068E330998740655DB7EA9237EA5F455B8AAA";
        private static string RecognizedKeyHash4 = "C24C318BC0C429B7F3E1B4FC4EB6F11F0BA4C5E5";

        internal LicenseChecker()
		{
		}

        internal static bool IsValidLicense(string s)
        {
            // PE is tested before Standard; a key that matches either counts as valid.
            return IsValidLicense(Edition.PE, s) || IsValidLicense(Edition.Standard, s);
        }

        internal static bool IsValidLicense(Edition e, string i)
        {
            // The key is hashed, normalized to hex form, and hashed again before the comparison.
            string t = StringCodec.Hash(i);
            string s = StringCodec.NormalizeHex(t);
            string hk = StringCodec.Hash(s);
            return (e == Edition.PE && hk == PersonalReviewerHash) ||
                    (e == Edition.Standard && hk == StandardReviewerHash1) ||
                    ( e == Edition.Standard && hk == StandardReviewerHash2 ) ||
                    ( e == Edition.Standard && hk == StandardReviewerHash3 );
        }

        internal static bool IsRecognizedKey(string s)
        {
            string t = StringCodec.Hash(s);
            string i = StringCodec.NormalizeHex(t);
            string hk = StringCodec.Hash(i);
            // Same double hash as IsValidLicense, but checked against a separate list of four
            // values with no edition.
            return (hk == RecognizedKeyHash1 || hk == RecognizedKeyHash2 || hk == RecognizedKeyHash3 || hk == RecognizedKeyHash4);
        }

        internal static bool CheckRegistration( AppOptions options, string prodID, string userID, string key, bool save )
        {
            LicenseChecker ir = new LicenseChecker();
            return ir.Status_( options, prodID, userID, key, save );
        }

        private bool Status_( AppOptions options, string prodID, string userID, string key, bool save )
        {
            if ( IsValidLicense( key ) )
            {
                // A matching key replaces whatever name and organization the caller passed.
                prodID = ReviewerName;
                userID = ReviewerOrganization;
            }

            // 0 means an ordinary key, 1 an evaluation key and 2 a full evaluation key; both IDs
            // must equal the tag after StringCodec.ToUpper, and the full evaluation check runs
            // last.
            int testType = 0; //not a test type key
            if (StringCodec.ToUpper( prodID ) == EvalId && StringCodec.ToUpper( userID ) == EvalId)
			{
                testType = 1;
            }

            if (StringCodec.ToUpper( prodID ) == FullEvalId && StringCodec.ToUpper( userID ) == FullEvalId)
            {
                testType = 2;
            }

			if ( testType > 0 )
			{
                long dayOffset = 62451129600; //from 01.01.0001 to 01.01.1980 in seconds
				int tmNoDate = 86400;
				long beforeDate = 0;
				try
				{
					// The last two characters are a checksum over the rest; a key shorter than two
					// characters, or null, throws and the catch rejects it.
					string mask = key.Substring( 0, key.Length - 2 );
					string chksum = key.Substring( key.Length - 2 );
					string chksum0 = StringCodec.Hash( mask ).Substring( 0, 2 );
					if ( chksum0 != chksum )
					{
						return false;
					}
					// The rest of the key, transformed by StringCodec.ShiftForward, must parse as
					// a whole number of days.
					string szBeforeDate = StringCodec.ShiftForward( mask );
					long beforeVal = Int64.Parse( szBeforeDate );
					// Example: a day count of 16000 gives 62451129600 + 16000 * 86400 =
					// 63833529600 seconds, compared with now in seconds since year 1 taken from
					// DateTime ticks.
					beforeDate = dayOffset + beforeVal*tmNoDate;
					long now = System.DateTime.Now.Ticks / 10000000L;
					if ( beforeDate > now && beforeDate <= now+tmNoDate ) //backdate it for not to spoil registration number
						beforeDate = now;
					// After the clamp, a date more than one day ahead fails, as does one more than
					// 30 days back, so an evaluation key works only inside that window.
					if ( beforeDate > now )
						return false;
                    if ( beforeDate < now - 30 * tmNoDate ) 
                        return false;
				}
				catch
				{
					return false;
				}
				if ( save )
				{
					// Reset is called before the evaluation edition serial and the key date, as
					// the install time, are written.
					options.TMRegHandler.XmlFile.Reset( );
                    options.TMReg.Registration.PSerial = EditionHelper.SerialFromEdition( testType == 2 ? Edition.FullEvaluation : Edition.Evaluation );
                    options.TMReg.Version.Installed = beforeDate;
                    options.TMRegHandler.Write();
				}
				return true;
			}

            // The first edition that accepts the key wins, and that edition's serial is the one
            // saved.
            if (FullStatus(options, Edition.PE, prodID, userID, key, save))
            {
                return true;
            }

            if (FullStatus(options, Edition.Standard, prodID, userID, key, save))
            {
                return true;
            }

            return FullStatus(options, Edition.Professional, prodID, userID, key, save);
		}

		private string GenerateRegistrationString(string vs, string pid, string num, long data, string data_hu, string name, string org)
		{
            // Fields are wrapped in separators and upper-cased, e.g. vs "03", pid "P", num "7",
            // data 0, empty tag, name "x" and empty org give "|03|P|7|0||X||".
            string s = Separator + vs + Separator + pid + Separator + num + Separator + data.ToString() + Separator + data_hu + Separator + name + Separator + org + Separator;
			s = StringCodec.ToUpper( s );
			return s;
		}

        private bool FullStatus(AppOptions options, Edition edition, string prodID, string userID, string key, bool save)
        {
			// Major version with a leading zero, e.g. 3 gives "03"; the full version is appended
			// only for the second signature attempt.
			string vs = "0" + Assembly.GetExecutingAssembly( ).GetName( ).Version.Major.ToString( );
            string vsid = EditionHelper.SerialFromEdition( edition );
            string pid = EditionHelper.SerialPrefixFromEdition( edition );
            string num = "0";
			long data = 0;
			string data_hu = string.Empty;
			string id = string.Empty;
			string serial = string.Empty;
			
			//check for the presence of "Key:"
			int tagPos = key.IndexOf( KeyTag );
			// Text up to and including the tag is dropped only when the tag starts after the first
			// character.
			if ( tagPos > Zero )
				key = key.Substring( tagPos + KeyTagLength );

			// Hashed path: a built-in key for this edition needs no signature, and its normalized
			// hash is saved as the serial.
			if ( IsValidLicense( edition, key )  )
			{
				//Hashed
				string t = StringCodec.Hash( key );
				serial = StringCodec.NormalizeHex( t );
				id = GenerateRegistrationString( vs, pid, num, data, data_hu, prodID, userID );
				if ( save )
				{
					SaveOptions( options, prodID, userID, serial, vsid, num, data, data_hu, id );
				}
				return true;
			}
			else
			{
				//Crypted
				byte[] lkey;
                byte[] lvs;
                
                try
                {                    
                    // The decoded bytes are split at 0x40: lkey is later checked as the signature
                    // and re-encoded as the serial, and lvs holds the encrypted details.
                    byte[] bKey = StringCodec.DecodeBase64(key);
                    StringCodec.SplitBytes(bKey, out lkey, out lvs, 0x40);
                    serial = StringCodec.EncodeBase64(lkey);

                    string a = StringCodec.EncodeBase64(lvs);
                    string ut = StringCodec.DecryptWithCbc(a);
                    // The decrypted details need at least four '|'-separated fields: checksum,
                    // count, day number and tag.
                    string[] sa = ut.Split("|".ToCharArray());
                    if (sa.Length < 4)
                        throw new Exception("Details split failed");

                    string chksrp = sa[0];
                    num = sa[1];
                    // Strips leading zeros but keeps one character, so "007" becomes "7" and "000"
                    // becomes "0".
                    for (; num.Length > 1 && num[0] == '0'; num = num.Substring(1)) ;

                    // The day count becomes seconds, e.g. 2 days gives 172800.
                    data = (Convert.ToInt64(sa[2]) * SecondsPerDay);
                    data_hu = sa[3];
                    // The checksum covers the decrypted text from index 3 on, skipping a
                    // two-character checksum and its separator; only the first two hex characters
                    // are compared.
                    string chk = StringCodec.ComputeSha1Hex(ut.Substring(3)).Substring(0, 2);
                    if (chksrp != chk)
                        throw new Exception("Details checksum failed");

                    id = GenerateRegistrationString(vs, pid, num, data, data_hu, prodID, userID);
                }
                catch
                {
                    // Any decode, decrypt, parse or checksum failure rejects the key for this
                    // edition, so Status_ goes on to the next edition.
                    return false;
                }
                // The signature must match the registration string built from the caller's IDs,
                // which ties the key to that name and organization.
                bool rval2 = verifier.Verify( id, lkey );
                if ( rval2 )
				{
					if ( save )
					{
						SaveOptions( options, prodID, userID, serial, vsid, num, data, data_hu, id );
					}
					return true;
				}
				
				string varStr = Assembly.GetExecutingAssembly( ).GetName( ).Version.ToString( );
				vs += varStr;
				id = GenerateRegistrationString( vs, pid, num, data, data_hu, prodID, userID );
				bool bRes1 = verifier.Verify( id, lkey );
				if ( bRes1 )
				{
					if ( save )
					{
						SaveOptions( options, prodID, userID, serial, vsid, num, data, data_hu, id );
					}
					return true;
				}
				return false;
                
			}
		}

		/// <summary>
		/// True when the registration in the license file is the one SaveOptions wrote for this
		/// volume: its checksum is worked out again from the registration fields.
		/// </summary>
		internal static bool IsRegistered( TMReg reg )
		{
			LicenseChecker ir = new LicenseChecker();
			RegistrationInfo r = reg.Registration;
			// An empty checksum means no registration was saved.
			if ( r.RegChecksum == string.Empty )
				return false;
			string serialv = ir.VolumeSerial( );
			string vs = "0" + Assembly.GetExecutingAssembly( ).GetName( ).Version.Major.ToString( );
			string pid = EditionHelper.SerialPrefixFromRegistration( reg );
			// Tries both version forms that FullStatus may have accepted the signature with.
			foreach ( string v in new string[] { vs, vs + Assembly.GetExecutingAssembly( ).GetName( ).Version.ToString( ) } )
			{
				string id = ir.GenerateRegistrationString( v, pid, r.Count, r.Acquired, r.Tag, r.Name, r.Organization );
				// Same formula as SaveOptions, so a different volume serial or any edited field
				// gives a different hash and the check fails.
				if ( StringCodec.ComputeSha1Hex( id + serialv + ir.Separator + r.RegKeyChecksum + ir.Separator ) == r.RegChecksum )
					return true;
			}
			return false;
		}

		/// <summary>
		/// Falls back to "0" so a checksum can still be formed when the volume serial is
		/// unavailable (also where the Windows volume API is missing).
		/// </summary>
		private string VolumeSerial( )
		{
			string serialv;
			try
			{
				if ( WinAPIEngine.GetVolumeSerialNumber( out serialv ) )
					return serialv;
			}
			catch ( Exception ex ) when ( ex is EntryPointNotFoundException || ex is DllNotFoundException )
			{
			}
			return DefaultVolumeSerial;
		}

		private void SaveOptions( AppOptions options, string prodID, string userID, string serial, string vsid, string num, long data, string data_hu, string id )
		{
			string serialv = VolumeSerial( );
			// The serial is converted to hex and passed through ShiftForward; the result is stored
			// as RegKeyChecksum and reused by IsRegistered.
			string chksum = StringCodec.Base64ToHex(serial, true);
            chksum = StringCodec.ShiftForward(chksum);
            // Registration string, volume serial and key checksum joined with separators; the
            // SHA-1 hex of this is the RegChecksum that IsRegistered computes again.
            string g = id + serialv + Separator + chksum + Separator;
            string chksum0 = StringCodec.ComputeSha1Hex(g);
			
            SaveOptions1(options, prodID, userID, chksum, vsid, serialv, num, data, data_hu, chksum0);
		}

		private void SaveOptions1( AppOptions options, string prodID, string userID, string chksum, string vsid, string serialv, string num, long data, string data_hu, string chksum0 )
		{
			options.TMReg.Registration.Name = prodID;
			options.TMReg.Registration.Organization = userID;
			options.TMReg.Registration.PSerial = vsid;
			options.TMReg.Registration.VSerial = serialv;
			options.TMReg.Registration.Count = num;
			options.TMReg.Registration.Acquired = data;
			options.TMReg.Registration.Tag = data_hu;
			options.TMReg.Registration.RegKeyChecksum = chksum;
			options.TMReg.Registration.RegChecksum = chksum0;
			// Every field is set before the single Write, so the file receives the checksum
			// together with the values it covers.
			options.TMRegHandler.Write();
		}
    }
}
