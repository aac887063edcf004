/*
 * Lists four LIKE modes; with no explicit values they take 0 to 3 in order.
 */
namespace de.ixvivia.Charis.Objects.SqlHelper
{
	public enum LikeMode
	{
		Like,
		StartsWith,
		EndsWith,
		Includes
	}
}
