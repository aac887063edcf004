/*
 * Maps the two references between the object and its persistence forms: dictionary row values,
 * UPDATE assignments with their parameters, and XML elements. Each override calls its base version
 * first and then handles LanguageConfiguration and Language, so the base columns are always
 * processed before these two.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Xml;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    #region PersistenceGeneratedOverrides

    public abstract partial class LanguageReferenceBase
    {

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // A key that is missing from the dictionary leaves that reference as it is.
            if (value.ContainsKey(@"LanguageConfiguration")) v_LanguageConfiguration.AssignValueQuietly(value[$"LanguageConfiguration"], $"LanguageConfiguration");
            if (value.ContainsKey(@"Language")) v_Language.AssignValueQuietly(value[$"Language"], $"Language");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "LanguageConfiguration");
            AddUpdateAssignment(assignments, "Language");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The parameters carry the Ids held by the reference holders, under the same names
            // that AddUpdateAssignments adds.
            AddDbParameter(parameters, "LanguageConfiguration", v_LanguageConfiguration.Id);
            AddDbParameter(parameters, "Language", v_Language.Id);
        }

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            // Quiet mode covers the whole loop, and finally ends it even if a Guid fails to parse.
            StartQuietMode();
            try
            {
                foreach (XmlNode cnode in node.ChildNodes)
                {
                    var value = cnode.InnerText;
                    var cloid = cnode.Attributes?[@"Loid"]?.Value;
                    switch (cnode.Name)
                    {
                        case "Loid":
                            // An empty Loid element sets Loid to null, and the object is then
                            // written to the database immediately.
                            Loid = !string.IsNullOrEmpty(value) ? new Guid(value) : (Guid?)null;
                            UpdateObjectInDatabase();
                            break;
                        case "LanguageConfiguration":
                            // The reference is resolved from the Loid attribute of the child
                            // element, not from its text, and a missing or empty attribute clears
                            // it.
                            LanguageConfiguration = !string.IsNullOrEmpty(cloid) ? Charis.Objects.Abstract.Object.ObjectByValue<LanguageConfiguration>("Loid", Guid.Parse(cloid)) : (LanguageConfiguration)null;
                            break;
                        case "Language":
                            Language = !string.IsNullOrEmpty(cloid) ? Charis.Objects.Abstract.Object.ObjectByValue<Language>("Loid", Guid.Parse(cloid)) : (Language)null;
                            // Fallback: if no Language matched by Loid, the element text is looked
                            // up as a Name, so <Language>German</Language> with no attribute is
                            // still resolved.
                            if (Language == null) Language = Charis.Objects.Abstract.Object.ObjectByValue<Language>("Name", value);
                            break;
                    }
                }
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement(@"LanguageConfiguration", LanguageConfiguration);
            writer.WriteElement(@"Language", Language);
        }
    }

    #endregion PersistenceGeneratedOverrides
}
