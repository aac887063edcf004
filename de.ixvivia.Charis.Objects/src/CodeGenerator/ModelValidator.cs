/*
 * Checks and repairs model data before code generation in five fixed steps. Each step reports its
 * progress, together with its humanized method name, to an optional BackgroundWorker. Two steps
 * look for the first attribute that breaks a rule and throw an exception naming it, which stops
 * all later steps. One step corrects stored widget attribute types with a single SQL update. The
 * other two pass the step numbers and the worker to the entities or view behaviors that need work,
 * so those can report their own progress.
 */
using System.ComponentModel;
using System.Reflection;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools;
using Humanizer;
using AbstractObject = de.ixvivia.Charis.Objects.Abstract.Object;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;

namespace de.ixvivia.Charis.Objects.CodeGenerator;

public class ModelValidator(BackgroundWorker worker)
{
    /// <summary>
    /// Every use goes through ?., so a null worker only skips the progress reports.
    /// </summary>
    private BackgroundWorker backgroundWorker = worker;

    public void Validate()
    {
        this.assureReferencedEntity(0, 5);
        this.updateFormViewWidgets(1, 5);
        this.assureSuperclass(2, 5);
        this.assureHtmlTemplate(3, 5);
        this.assureSplitBehavior(4, 5);
    }

    private void assureSplitBehavior(int step, int max)
    {
        // Humanizer turns the method name into words, so assureSplitBehavior is reported as
        // "Assure split behavior".
        this.backgroundWorker?.ReportProgress(step.PercentageFrom(max), MethodBase.GetCurrentMethod()?.Name.Humanize());
        var viewBehaviors = ViewBehavior.GetConflicting();
        if (viewBehaviors == null) return;
        foreach (var viewBehavior in viewBehaviors)
            viewBehavior.AssureSplitBehavior(step, max, this.backgroundWorker);
    }

    private void assureHtmlTemplate(int step, int max)
    {
        this.backgroundWorker?.ReportProgress(step.PercentageFrom(max), MethodBase.GetCurrentMethod()?.Name.Humanize());
        var entities = Entity.GetWithOutdatedHtmlTemplate();
        if (entities == null) return;
        foreach (var entity in entities)
            entity.AssureHtmlTemplate(step, max, this.backgroundWorker);
    }

    private void assureSuperclass(int step, int max)
    {
        this.backgroundWorker?.ReportProgress(step.PercentageFrom(max), MethodBase.GetCurrentMethod()?.Name.Humanize());
        // Matches an attribute flagged Inherited=1 whose entity has a null or empty super class;
        // top 1 means only the first such attribute is reported.
        var o = AbstractObject.ObjectUsingSql<Attribute>(
            $"""
             select top 1
             	x.*
             from
             	{DatabaseTables.Attribute} x
             	inner join {DatabaseTables.Entity} e on e.Id=x.{Attributes.Attribute.Entity}
             where
             	(
             		e.{Attributes.Entity.SuperClass} is null
             		or e.{Attributes.Entity.SuperClass}=''
             	)
             	and x.{Attributes.Attribute.Inherited}=1
             """);
        // With no offending attribute, the query yields null and validation goes on.
        if (o == null) return;
        throw new Exception($"Attribute \"{o.Name}\" of entity \"{o.Entity?.Name}\" " +
                            $"is a inherited attribute but the entity has no super class.");
    }

    private void assureReferencedEntity(int step, int max)
    {
        this.backgroundWorker?.ReportProgress(step.PercentageFrom(max), MethodBase.GetCurrentMethod()?.Name.Humanize());
        // Matches attributes whose type has the technical name ReferenceById or ReferenceByLoid
        // but whose referenced entity is null.
        var o = AbstractObject.ObjectUsingSql<Attribute>(
            $"""
             select top 1
             	x.*
             from
             	{DatabaseTables.Attribute} x
             	inner join {DatabaseTables.AttributeType} at on at.Id=x.{Attributes.Attribute.AttributeType}
             where
             	(
             		at.TechnicalName='ReferenceById'
             		or at.TechnicalName='ReferenceByLoid'
             	)
             	and x.{Attributes.Attribute.ReferencedEntity} is null
             """);
        if (o == null) return;
        throw new Exception($"Attribute \"{o.Name}\" of entity \"{o.Entity?.Name}\" " +
                            $"is a reference attribute but has not been assigned a referenced entity.");
    }

    private void updateFormViewWidgets(int step, int max)
    {
        this.backgroundWorker?.ReportProgress(step.PercentageFrom(max), MethodBase.GetCurrentMethod()?.Name.Humanize());
        // Copies each attribute's type onto the widgets whose stored type differs, and stamps
        // UpdatedOn. A widget with no matching attribute compares against null, which is never
        // true, so it stays as it is despite the left outer join.
        Database.ExecuteNonQuery(
                $"""
                 update fvw
                 set
                 	fvw.{Attributes.FormViewWidget.AttributeType}=a.{Attributes.Attribute.AttributeType},
                 	fvw.UpdatedOn=getdate()
                 from
                 	{DatabaseTables.FormViewWidget} fvw
                 	left outer join {DatabaseTables.Attribute} a on a.Id=fvw.{Attributes.FormViewWidget.Attribute}
                 where
                 	fvw.{Attributes.FormViewWidget.AttributeType}<>a.{Attributes.Attribute.AttributeType}
                 """
                );
    }
}
