/*
 * Checks the stored model for two kinds of broken attribute and, between the two checks, brings
 * form view widgets in line with their attributes. Validate runs the three steps in a fixed order.
 * Each step first reports progress to the optional BackgroundWorker, with its index out of three
 * and its method name humanized as the text. A failed check throws an Exception naming the
 * attribute and its entity, which stops every later step. The widget update therefore runs only
 * after the reference check has passed.
 */
using System.ComponentModel;
using System.Reflection;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.CodeGenerator;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Tools;
using Humanizer;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.CodeGenerator;

public class ModelValidator(BackgroundWorker? worker)
{
    public void Validate()
    {
        assureReferencedEntity(0, 3);
        updateFormViewWidgets(1, 3);
        assureSuperclass(2, 3);
    }
    
    private void assureSuperclass(int step, int max)
    {
        worker?.ReportProgress(step.PercentageFrom(max), MethodBase.GetCurrentMethod()?.Name.Humanize());

        // Finds an attribute flagged as inherited whose entity has a null or empty super class.
        // Because of 'top 1', only the first such attribute is reported.
        string sql = $"""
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
            """;
        
        var invalidObject = Object.ObjectUsingSql<Attribute>(sql);

        // A null result is taken to mean the model has no such attribute.
        if (invalidObject == null) return;
        
        var message = $"Attribute \"{invalidObject.Name}\" of entity \"{invalidObject.Entity?.Name}\" " +
                      $"is a inherited attribute but the entity has no super class.";

        throw new Exception(message);
    }
    
    private void assureReferencedEntity(int step, int max)
    {
        worker?.ReportProgress(step.PercentageFrom(max), MethodBase.GetCurrentMethod()?.Name.Humanize());

        // Looks for an attribute whose type has one of the two reference technical names but whose
        // referenced entity is null.
        string sql = $"""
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
        """;
        
        
        var errorneousAttribute = Object.ObjectUsingSql<Attribute>(sql);
        if (errorneousAttribute == null) return;

        var message = $"Attribute \"{errorneousAttribute.Name}\" of entity \"{errorneousAttribute.Entity?.Name}\" " +
                      $"is a reference attribute but has not been assigned a referenced entity.";
        
        throw new Exception(message);
    }
    
    
    private void updateFormViewWidgets(int step, int max)
    {
        worker?.ReportProgress(step.PercentageFrom(max), MethodBase.GetCurrentMethod()?.Name.Humanize());

        // Copies each attribute's type onto the widgets that point at that attribute and stamps
        // UpdatedOn. Because of the <> comparison, a widget without a matching attribute, or with
        // a null type on either side, is left unchanged.
        string sql = $"""
        update fvw
        set
        	fvw.{Attributes.FormViewWidget.AttributeType}=a.{Attributes.Attribute.AttributeType},
        	fvw.UpdatedOn=getdate()
        from
        	{DatabaseTables.FormViewWidget} fvw
        	left outer join {DatabaseTables.Attribute} a on a.Id=fvw.{Attributes.FormViewWidget.Attribute}
        where
        	fvw.{Attributes.FormViewWidget.AttributeType}<>a.{Attributes.Attribute.AttributeType}
        """;
        
        Database.ExecuteNonQuery(sql);
    }
}
