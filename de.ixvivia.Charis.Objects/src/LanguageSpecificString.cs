/*
 * Plain data holder: a type name, an object id, a value and German text.
 */
namespace de.ixvivia.Charis.Objects;
public class LanguageSpecificString
{
	public string TypeName { get; set; }
	public int ObjectId { get; set; }
	public string Value { get; set; }
	public string German { get; set; }
}
