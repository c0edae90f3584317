/*
 * Design-time type editor that reports an edit style of None, so a property that uses it shows no
 * drop-down or ellipsis button in the property grid. The security attributes demand full trust
 * from callers that link to this class or inherit from it.
 */
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	[System.Security.Permissions.PermissionSet( System.Security.Permissions.SecurityAction.LinkDemand, Name="FullTrust" )]
	[System.Security.Permissions.PermissionSet( System.Security.Permissions.SecurityAction.InheritanceDemand, Name="FullTrust" )]
	[DesignTimeVisible( true )]
	public class SubObjectArrayEditorNone : System.Drawing.Design.UITypeEditor 
	{
		#region GetEditStyle	
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context )
		{		
			return System.Drawing.Design.UITypeEditorEditStyle.None;
		}
		#endregion // GetEditStyle
	} 
}
