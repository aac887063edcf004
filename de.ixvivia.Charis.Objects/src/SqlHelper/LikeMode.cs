/*
 * Four match modes; with no explicit values they number 0 to 3 in order.
 */
namespace de.ixvivia.Charis.Objects.SqlHelper;

public enum LikeMode {
    Like,
    StartsWith,
    EndsWith,
    Includes
}
