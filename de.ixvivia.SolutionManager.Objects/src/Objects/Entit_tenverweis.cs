/*
 * Copies the attributes of an entity from a referenced solution into the matching entity of the
 * referencing solution and marks them as inherited. GeerbteAttributeSicherstellen runs the work
 * through the administration's Await, which passes in a BackgroundWorker for progress reports. For
 * each source attribute, the target entity's superclass is set first. A reference attribute then
 * pulls in its referenced entity, a reference record for it and a model-database Entity. Finally
 * the attribute is updated if one with the same technical name exists, or created otherwise. Each
 * changed object is saved at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools;
using de.ixvivia.DatabaseManager.Core;
using Entity = de.ixvivia.Charis.Objects.Objects.Entity;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;
using JsonSerializerOptions = System.Text.Json.JsonSerializerOptions;
using JsonSerializer = System.Text.Json.JsonSerializer;
using static de.ixvivia.SolutionManager.Objects.Names.DatabaseTables;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
    [Serializable]
    public class Entitätenverweis : EntitätenverweisBase, IEntitätenverweis
    {
        #region Business

        /// <inheritdoc/>
        public override string GeerbteAttributeSicherstellen(IObjectAdministration admin)
        {
            // The copy runs inside Await with the worker supplied there, and the returned text is
            // always null.
            admin.Await((worker) => geerbteAttributeSicherstellen(worker));
            return null;
        }

        private void geerbteAttributeSicherstellen(System.ComponentModel.BackgroundWorker worker)
        {
            // The source entity is found in the referenced solution by this reference's technical
            // name. Any missing link in this chain ends the method with no work done.
            var technicalName = Entität?.TechnischerName;
            var quellentität = Lösungsverweis?.VerwieseneLösung?.GetEntity(technicalName);
            var quellattribute = quellentität?.Attributes;

            if (quellattribute == null)
                return;
            if (!quellattribute.Any())
                return;

            var attributeGesamt = quellattribute.Count;
            var attributeVerarbeitet = 0;

            foreach (var quellattribut in quellattribute)
            {
                var message = "Attribut \"" + quellattribut?.TechnicalName + "\" sicherstellen...";
                // A null worker skips the report. The post-increment passes the count before the
                // current attribute, so with 4 attributes PercentageFrom receives 0, 1, 2 and 3
                // with a total of 4.
                worker?.ReportProgress(attributeVerarbeitet++.PercentageFrom(attributeGesamt), message);
                geerbtesAttributSicherstellen(quellattribut);
            }
        }

        public void EntitätChanged(Charis.Objects.Abstract.Object previousValue, Charis.Objects.Abstract.Object newValue)
        {
            // The display text follows the chosen entity's name and becomes null when the entity
            // is cleared.
            Anzeige = Entität?.Name;
        }

        /// <inheritdoc/>
        public override IList<Entität> GetMöglicheEntitäten()
        {
            // Without a referenced solution there are no candidates and null is returned.
            // Otherwise the result is every entity whose Lösung column equals that solution's Id.
            if (Lösungsverweis?.VerwieseneLösung == null)
                return null;

            return ObjectsUsingSql<Entität>($@"select
    {EntitätBase.GetColumnNamesAsString("x")}
from
    {Names.DatabaseTables.Entität} x
where
    x.{Names.Attributes.Entität.Lösung}={Lösungsverweis.VerwieseneLösung.Id}");
        }

        /// <summary>
        /// Ergänzt oder modifiziert ggf. das geerbte Attribut in dieser Lösung.
        /// </summary>
        /// <param name="quellattribut">Das Attribut in der verwiesenen Lösung.</param>
        private void geerbtesAttributSicherstellen(Charis.Objects.Objects.AttributeBase quellattribut)
        {
            // Each missing link skips only this attribute and does not fail the whole run.
            if (Lösungsverweis == null)
                return;
            if (Lösungsverweis.VerweisendeLösung == null)
                return;
            if (Lösungsverweis.VerwieseneLösung == null)
                return;
            if (quellattribut == null)
                return;

            // The target entity in the referencing solution is matched by the same technical name
            // as the source entity.
            var zielentität = Lösungsverweis.VerweisendeLösung.GetEntity(
                Entität?.TechnischerName);

            if (zielentität == null)
                return;

            // The superclass is written again for every attribute, before the attribute itself is
            // handled.
            updateSuperClass(zielentität, quellattribut);

            // For a reference by ID, the referenced entity must exist in the referenced solution.
            // Otherwise an exception stops the whole run.
            if (Equals(quellattribut.AttributeType, AttributeTypeBase.ReferenceByID))
            {
                var reverenzierteQuellentität = referenzierteEntitätSicherstellen(quellattribut);
                entitätenverweisSicherstellen(reverenzierteQuellentität);
                entitySicherstellen(Lösungsverweis.VerweisendeLösung, reverenzierteQuellentität);
            }

            // Matching by technical name lets repeated runs update existing attributes instead of
            // adding duplicates.
            var zielattribut = zielentität.Attributes?.FirstOrDefault(x => Equals(x.TechnicalName, quellattribut.TechnicalName));
            if (zielattribut != null)
            {
                updateAttribute(zielattribut, quellattribut);
                return;
            }

            createAttribute(zielentität, quellattribut);
            return;
        }

        private Entität referenzierteEntitätSicherstellen(Charis.Objects.Objects.AttributeBase quellattribut)
        {
            var referencedEntity = quellattribut.ReferencedEntity;
            if (referencedEntity == null)
                throw new Exception("Attribut \"" + quellattribut.TechnicalName + "\"" + " hat keine Referenzierte Entität.");

            // The search uses the referenced solution's Entitäten list by technical name. An
            // outdated list leads to the exception that asks for the entities to be refreshed.
            var quellentität = Lösungsverweis.VerwieseneLösung.Entitäten?.FirstOrDefault(x => Equals(x.TechnischerName, referencedEntity?.TechnicalName));

            if (quellentität == null)
                throw new Exception("Referenzierte Entität \"" + referencedEntity.TechnicalName + "\" nicht gefunden. Bitte Entitäten aktualisieren.");

            return quellentität;
        }

        private Charis.Objects.Objects.Entity entitySicherstellen(Lösung zielLösung, EntitätBase quellEntität)
        {
            var dbSettings = zielLösung.GetModelDatabaseSettings();
            // The lookup is by technical name in the target solution's model database. A new
            // Entity is created and saved only when none exists there.
            var zielEntity = ObjectByValue<Charis.Objects.Objects.Entity>(Charis.Objects.Names.Attributes.Entity.TechnicalName, quellEntität?.TechnischerName, dbSettings);

            if (zielEntity != null)
                return zielEntity;

            zielEntity = NewObject<Charis.Objects.Objects.Entity>(dbSettings);
            zielEntity.Name = quellEntität?.Name;
            zielEntity.TechnicalName = quellEntität?.TechnischerName;
            zielEntity.WriteToDatabase(true);

            return zielEntity;
        }

        private Entitätenverweis entitätenverweisSicherstellen(Entität entität)
        {
            if (Lösungsverweis == null)
                return null;

            if (entität == null)
                return null;

            // An existing reference to the same entity is reused. Otherwise a new one is created
            // as a composition of the same solution reference and saved.
            Entitätenverweis result = Lösungsverweis.VerwendeteEntitäten?.FirstOrDefault(x => Equals(x.Entität, entität));

            if (result != null)
                return result;

            result = Lösungsverweis.NewComposition<Entitätenverweis>(Names.Attributes.Entitätenverweis.Lösungsverweis);
            result.Entität = entität;
            result.WriteToDatabase(true);
            return result;
        }

        private static void createAttribute(Charis.Objects.Objects.EntityBase targetEntity, Charis.Objects.Objects.AttributeBase sourceAttribute)
        {
            var targetAttribute =
                targetEntity.NewComposition<Charis.Objects.Objects.Attribute>(Charis.Objects.Names.Attributes.Attribute.Entity);

            updateAttribute(targetAttribute, sourceAttribute);
        }

        private static void updateAttribute(Charis.Objects.Objects.AttributeBase targetAttribute, Charis.Objects.Objects.AttributeBase sourceAttribute)
        {
            targetAttribute.Name = sourceAttribute.Name;
            targetAttribute.TechnicalName = sourceAttribute.TechnicalName;
            targetAttribute.AttributeType = sourceAttribute.AttributeType;
            targetAttribute.MultiValued = sourceAttribute.MultiValued;
            targetAttribute.LanguageSpecific = sourceAttribute.LanguageSpecific;

            // The referenced entity is resolved by technical name in the target attribute's own
            // database, so it points into the target model rather than the source.
            targetAttribute.ReferencedEntity = sourceAttribute.ReferencedEntity == null
                ? null
                : ObjectByValue<Charis.Objects.Objects.Entity>(Charis.Objects.Names.Attributes.Entity.TechnicalName, sourceAttribute.ReferencedEntity.TechnicalName, targetAttribute.DbSettings);

            targetAttribute.Inherited = true;

            targetAttribute.WriteToDatabase(true);
        }

        private void updateSuperClass(Charis.Objects.Objects.EntityBase targetEntity, Charis.Objects.Objects.AttributeBase sourceAttribute)
        {
            if (targetEntity == null)
                return;

            // Example: referenced solution "A.B" and entity "Kunde" give
            // "A.B.Objects.Objects.Kunde"; without a referenced solution the text starts with
            // ".Objects.Objects.".
            targetEntity.SuperClass = Lösungsverweis.VerwieseneLösung?.VollständigerName + ".Objects.Objects." + sourceAttribute.Entity?.TechnicalName;
            targetEntity.WriteToDatabase(true);
        }

        #endregion
    }
}
