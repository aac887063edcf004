using System.Xml;

namespace de.ixvivia.Charis.Tools
{
    /// <summary>
    /// Reads values below a node by a path of child element names.
    /// </summary>
    public static class XmlNodeExtension
    {
        /// <summary>
        /// The inner text of the child reached by the names, e.g. ("Name", "DefaultLanguage") reads
        /// &lt;Name&gt;&lt;DefaultLanguage&gt;text&lt;/DefaultLanguage&gt;&lt;/Name&gt;. Null when
        /// a child is missing.
        /// </summary>
        public static string GetChildNodeValue(this XmlNode node, params string[] childNames)
        {
            return getChildNode(node, childNames, childNames.Length)?.InnerText;
        }

        /// <summary>
        /// The last name is the attribute of the child reached by the names before it, e.g.
        /// ("Datatype", "AttributeType", "Loid") reads
        /// &lt;Datatype&gt;&lt;AttributeType Loid="..."/&gt;&lt;/Datatype&gt;.
        /// </summary>
        public static string GetChildNodeAttributeValue(this XmlNode node, params string[] childNamesAndAttributeName)
        {
            var child = getChildNode(node, childNamesAndAttributeName, childNamesAndAttributeName.Length - 1);
            return child?.Attributes?[childNamesAndAttributeName[^1]]?.Value;
        }

        private static XmlNode getChildNode(XmlNode node, string[] names, int count)
        {
            for (var i = 0; i < count && node != null; i++)
            {
                node = node[names[i]];
            }

            return node;
        }
    }
}
