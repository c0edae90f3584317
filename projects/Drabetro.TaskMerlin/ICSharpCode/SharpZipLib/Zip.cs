using System;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;

namespace ICSharpCode.SharpZipLib
{
	/// <summary>
	/// Base class for all SharpZipLib exceptions.
	/// </summary>
	[Serializable]
	public class SharpZipBaseException : ApplicationException
	{
		#region Constructors
		/// <summary>
		/// called by serialiser
		/// </summary>
		protected SharpZipBaseException(System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}	
		
		/// <summary>
		/// Initialise a new instance of <see cref="SharpZipBaseException"></see>.
		/// </summary>
		public SharpZipBaseException() : base()
		{	
		}
		
		/// <summary>
		/// Initialise a new instance of <see cref="SharpZipBaseException"></see> with its message string.
		/// </summary>
		/// <param name="msg">A <see cref="string"/> that describes the error.</param>
		public SharpZipBaseException(string msg) : base (msg)
		{	
		}
		
		/// <summary>
		/// Initialise a new instance of <see cref="SharpZipBaseException"></see>.
		/// </summary>
		/// <param name="message">A message describing the exception.</param>
		/// <param name="innerException">The exception that is the cause of the current exception.</param>
		public SharpZipBaseException(string message, Exception innerException) : 
				base (message, innerException)
		{
		}
		#endregion
	}
}

namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// Indicates that a Zip file is not correctly formatted or contains unsupported features.
	/// </summary>
	[Serializable]
	public class ZipException : SharpZipBaseException
	{
		/// <summary>
		/// called by serialiser
		/// </summary>
		protected ZipException(System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}	
		
		/// <summary>
		/// Initialise a new instance of <see cref="ZipException"></see>.
		/// </summary>
		public ZipException() : base()
		{	
		}
		
		/// <summary>
		/// Initialise a new instance of <see cref="ZipException"></see> with its message string.
		/// </summary>
		/// <param name="message">A <see cref="string"/> that describes the error.</param>
		public ZipException(string message) : base(message)
		{	
		}
		
		/// <summary>
		/// Initialise a new instance of <see cref="ZipException"></see>.
		/// </summary>
		/// <param name="message">A message describing the exception.</param>
		/// <param name="exception">The exception that is the cause of the current exception.</param>
		public ZipException(string message, Exception exception) : base(message, exception)
		{
		}
	}
}
