using System;
using System.IO;

namespace ICSharpCode.SharpZipLib.Core
{

	/// <summary>
	/// PathFilter filters directories and files using a form of regular expressions
	/// by full path name.
	/// See <see cref="NameFilter">NameFilter for more detail on filtering.</see>
	/// </summary>
	public class PathFilter : IScanFilter
	{
		#region Constructors
		/// <summary>
		/// Initialise a new instance of <see cref="PathFilter"></see>.
		/// </summary>
		/// <param name="filter">The filter to apply.</param>
		public PathFilter(string filter)
		{
			nameFilter_ = new NameFilter(filter);
		}
		#endregion
		
		#region IScanFilter Members

		/// <summary>
		/// Test a name to see if it "matches" the filter.
		/// </summary>
		/// <param name="name">The name to test.</param>
		/// <returns><c>true</c> if the name matches, false otherwise.</returns>
		/// <remarks><see cref="NameFilter.IsMatch"/></remarks>
		public virtual bool IsMatch(string name)
		{
			// Path.GetFullPath resolves relative names against the current directory, so patterns
			// are matched against absolute paths. Empty or invalid names throw here.
			return nameFilter_.IsMatch( Path.GetFullPath(name) );
		}
		#endregion

		#region Instance Fields
		NameFilter nameFilter_;
		#endregion
	}

	/// <summary>
	/// NameAndSizeFilter filters based on name and file size.
	/// </summary>
	/// <remarks>Provides an example of how to customise filtering.</remarks>
	[Obsolete("Use ExtendedPathFilter instead")]
	public class NameAndSizeFilter : PathFilter
	{
		#region Constructors
		/// <summary>
		/// Initialise a new instance of <see cref="NameAndSizeFilter"/>
		/// </summary>
		/// <param name="filter">The filter.</param>
		/// <param name="minSize">The minimum file size to include.</param>
		/// <param name="maxSize">The maximum file size to include.</param>
		/// <seealso cref="PathFilter"/>
		/// <seealso cref="NameFilter"/>
		public NameAndSizeFilter(string filter, long minSize, long maxSize)
			: base(filter)
		{
			// MinSize is set first while maxSize_ is still long.MaxValue, so the MaxSize setter
			// then checks the pair. For example, (10, 5) throws on MaxSize.
			MinSize = minSize;
			MaxSize = maxSize;
		}
		#endregion

		#region IScanFilter Members

		/// <summary>
		/// Test a name to see if it matches the filter.
		/// </summary>
		/// <param name="name">The name to test.</param>
		/// <returns>True if the name matches, false otherwise.</returns>
		public override bool IsMatch(string name)
		{
			bool result = base.IsMatch(name);
			if ( result ) {
				// This is reached only after the path matches. FileInfo.Length throws if the name
				// is missing or is a directory.
				FileInfo fileInfo = new FileInfo( name );
				long length = fileInfo.Length;
				// Both bounds are inclusive: min 0 and max 100 accept lengths 0 and 100.
				result = (MinSize <= length) && (MaxSize >= length);
			}
			return result;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Get/set the minimum size for files to match.
		/// </summary>
		public long MinSize
		{
			get { return minSize_; }
			set {
				// A value above the current MaxSize throws, so narrowing the range must set the
				// bounds in a workable order.
				if ( (value < 0) || (maxSize_ < value) ) {
					throw new ArgumentOutOfRangeException("value");
				}
				
				minSize_ = value;
			}
		}
		/// <summary>
		/// Get/set the maximum size for files to match.
		/// </summary>
		public long MaxSize
		{
			get { return maxSize_; }
			set {
				if ( (value < 0) || (minSize_ > value) ) {
					throw new ArgumentOutOfRangeException("value");
				}
				
				maxSize_ = value;
			}
		}
		#endregion
		
		#region Instance Fields
		long minSize_;
		/// <summary>
		/// This default lets MinSize be set alone with no upper limit.
		/// </summary>
		long maxSize_ = long.MaxValue;
		#endregion
	}
}
