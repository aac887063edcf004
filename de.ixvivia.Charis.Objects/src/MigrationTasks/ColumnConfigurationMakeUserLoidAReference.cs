/*
 * Turns the attribute with a fixed Loid into a ReferenceByLoid reference to the User entity, then
 * sets a fixed widget's WidgetType to that attribute's DefaultWidgetType.
 */
using System;
using System.Linq;
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Objects;
using DatabaseSettings = de.ixvivia.Charis.Conf.DatabaseSettings;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class ColumnConfigurationMakeUserLoidAReference : IMigrationTask
    {
        /// <summary>
        /// Fixed Loids that identify the attribute and the widget this task changes.
        /// </summary>
        private static readonly Guid userLoidAttributeLoid = new Guid("c81ec603-7ad2-4f83-b75e-7b563035ede0");
        private static readonly Guid userLoidFormViewWidgetLoid = new Guid("dd48a414-b7f2-4ca6-9afd-8adf69261bb7");

        public void Run()
        {
			var attribute =Object.ObjectByLoid<Attribute>(userLoidAttributeLoid);
            if (attribute == null)
                return;

            
            // updateWidgetType runs second, so it reads DefaultWidgetType from the attribute after
            // any retyping.
            makeReference(attribute);
            updateWidgetType(attribute);
        }

        private static void makeReference(Attribute attribute)
        {
            // Only an attribute that is already ReferenceByLoid and points at User is left alone;
            // a ReferenceByLoid to another entity is retargeted.
            if (Equals(attribute.AttributeType?.TechnicalName, "ReferenceByLoid"))
            {
                if (Equals(attribute.ReferencedEntity?.TechnicalName, "User"))
                    return;
            }

			var entity = Object.ObjectByValue<Entity>(Attributes.Entity.TechnicalName, "User");

			// A missing User entity throws, unlike a missing attribute, which just returns.
			if (entity == null)
                throw new Exception("entity \"User\" not found");

            // If no attribute type is named ReferenceByLoid, AttributeType becomes null.
            attribute.AttributeType = AttributeTypeBase.AllObjects()?.FirstOrDefault(x => "ReferenceByLoid".Equals(x.TechnicalName));
            attribute.ReferencedEntity = entity;
            attribute.WriteToDatabase(true);
        }

        private static void updateWidgetType(Attribute attribute)
        {
	        var userLoidFormViewWidget = Object.ObjectByLoid<FormViewWidget>(userLoidFormViewWidgetLoid);

	        if (userLoidFormViewWidget == null)
		        return;

	        var defaultWidgetType = attribute.DefaultWidgetType;

	        // No write happens when there is no default widget type or the widget already uses it.
	        if (defaultWidgetType == null || Equals(userLoidFormViewWidget.WidgetType, defaultWidgetType))
		        return;

	        userLoidFormViewWidget.WidgetType = defaultWidgetType;
	        userLoidFormViewWidget.WriteToDatabase(true);
        }
    }
}
