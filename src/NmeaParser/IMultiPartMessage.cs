/*
 * Describes an enumerable message split across parts, giving the total part count and this part's
 * number.
 */
#region Usings


#endregion

namespace NmeaParser {
	internal interface IMultiPartMessage : System.Collections.IEnumerable
	{
		int TotalMessages { get; }
		int MessageNumber { get; }
	}
}
