/*
 * Carries a status message and its MessageType together with the cpt it concerns. All three are
 * fixed by the constructor and are read through getters only, so the event data cannot change once
 * raised.
 */
using Drabetro.TaskMerlin.Images.Index;

namespace Drabetro.TaskMerlin
{
	public delegate void CptStatusMessageEventHandler(object sender, CptStatusMessageEventArgs e);

	/// <summary>
	/// A status message about a cpt.
	/// </summary>
	public class CptStatusMessageEventArgs : CptEventArgs
	{
		private string mMessage;
		private MessageType mMessageType;

		public CptStatusMessageEventArgs(Cpt cpt, string message, MessageType type)
			: base(cpt)
		{
			mMessage = message;
			mMessageType = type;
		}
		public string Message
		{
			get { return mMessage; }
		}
		public MessageType MessageType
		{
			get { return mMessageType; }
		}
	}
}
