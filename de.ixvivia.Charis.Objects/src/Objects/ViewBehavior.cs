/*
 * Binds a behavior to a view (form view, widget or auto-start view) and controls its caption,
 * confirmation question, visibility and enabling. GetConflicting finds view behaviors that share a
 * behavior with another view behavior whose widget has a different focused-row attribute or
 * details form view. AssureSplitBehavior handles such a case by giving each differing view
 * behavior its own deep copy of the behavior, named by getNewBehaviorName. Choosing a behavior
 * copies its settings onto the view behavior, and editing the preferred caption may switch
 * ShowCaption on.
 */
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Tools;
using Humanizer;
using System.ComponentModel;
using System.Reflection;
using Behavior = de.ixvivia.Charis.Objects.Objects.Behavior;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;

namespace de.ixvivia.Charis.Objects.Objects;

public class ViewBehavior : ViewBehaviorBase, IViewBehavior
{
    /// <summary>
    /// A view behavior is reported when its behavior does not generate its implementation
    /// automatically and some view behavior with a higher Id uses the same behavior. Both widgets
    /// must have AttributeForFocusedRow and DetailsFormView set, and they must differ in either
    /// one. Because only higher Ids are joined, a conflicting pair with Ids 5 and 8 returns only 5.
    /// </summary>
    public static IList<ViewBehavior>? GetConflicting()
    {
        return ObjectsUsingSql(
                               $"""
                                select
                                	{GetColumnNamesAsString("x")}
                                from
                                	[{TableName}] x
                                where
                                	x.Id in (
                                		select
                                			vb.Id
                                		from
                                			[ViewBehavior] vb
                                			inner join [Behavior] b
                                				on
                                					vb.[Behavior] is not null
                                					and b.Id=vb.[Behavior]
                                			inner join [FormViewWidget] fvw
                                				on
                                					fvw.Id=vb.[FormViewWidget]
                                					and fvw.[AttributeForFocusedRow] is not null
                                					and fvw.[DetailsFormView] is not null
                                			left outer join [ViewBehavior] otherVb
                                				on
                                					otherVb.Id>vb.Id
                                					and otherVb.[Behavior] is not null
                                					and otherVb.[Behavior]=b.Id
                                			left outer join [FormViewWidget] otherFvw
                                				on
                                					otherFvw.[Id]=otherVb.[FormViewWidget]
                                					and otherFvw.[AttributeForFocusedRow] is not null
                                					and otherFvw.[DetailsFormView] is not null
                                		where
                                			otherVb.Id is not null
                                			and (
                                				otherFvw.[AttributeForFocusedRow]<>fvw.[AttributeForFocusedRow]
                                				or otherFvw.[DetailsFormView]<>fvw.[DetailsFormView]
                                			)
                                			and (
                                				b.[AutomaticallyGenerateImplementation] is null
                                				or b.[AutomaticallyGenerateImplementation]=0
                                			)
                                		group by
                                			vb.Id
                                		having
                                			count(otherVb.Id)>0
                                	)
                                """
                             , default);
    }

    /// <summary>
    /// Reports progress as a percentage of step over max. Each view behavior from
    /// GetViewBehaviors(this) whose widget differs from this one in focused-row attribute or
    /// details form view is moved onto its own behavior copy; matching ones keep sharing. Behaviors
    /// that generate their implementation automatically are not split.
    /// </summary>
    public void AssureSplitBehavior(int      step
                                  , int      max
                                  , BackgroundWorker? worker)
    {
        worker?.ReportProgress(step.PercentageFrom(max), $"{MethodBase.GetCurrentMethod()
                                             ?.Name.Humanize()} for {ToString()}");

        if (Behavior?.AutomaticallyGenerateImplementation == true)
        {
            return;
        }

        IList<ViewBehavior>? otherViewBehaviors = Behavior?.GetViewBehaviors(this);

        if (otherViewBehaviors == null)
        {
            return;
        }

        if (!otherViewBehaviors.Any())
        {
            return;
        }

        // Despite its name, this holds the details form view name of this view behavior.
        // splitBehavior runs on the other view behavior, where this name becomes the "other" one.
        string? otherDetailsFormViewName = FormViewWidget?.DetailsFormView?.Name;

        foreach (ViewBehavior otherViewBehavior in otherViewBehaviors)
        {
            FormViewWidget? thisFormViewWidget = FormViewWidget;
            FormViewWidget? otherFormViewWidget = otherViewBehavior.FormViewWidget;

            if (Object.Equals(otherFormViewWidget?.AttributeForFocusedRow, thisFormViewWidget?.AttributeForFocusedRow)
             && Object.Equals(otherFormViewWidget?.DetailsFormView, thisFormViewWidget?.DetailsFormView))
            {
                continue;
            }

            otherViewBehavior.splitBehavior(otherDetailsFormViewName);
        }
    }

    void splitBehavior(string? otherDetailsFormViewName)
    {
        if (Behavior == null)
        {
            return;
        }

        // The copy is created as a composition under the same entity; a missing entity or a failed
        // creation throws.
        Behavior newBehavior = Behavior.Entity?.NewComposition<Behavior>(Attributes.Behavior.Entity)
                       ?? throw new Exception("failed to create new behavior");

        newBehavior.DeepCopyFrom(Behavior);
        newBehavior.Name = getNewBehaviorName(otherDetailsFormViewName);
        // The copy takes this widget's focused-row attribute and is saved; only then is it
        // assigned to this view behavior, which is saved last.
        newBehavior.TargetObjectAttribute = FormViewWidget?.AttributeForFocusedRow;
        newBehavior.WriteToDatabase(true);
        Behavior = newBehavior;
        WriteToDatabase(true);
    }

    /// <summary>
    /// Derives the copy's name from the old name and the two details form view names. With old name
    /// Send: both empty keeps Send; only the other empty gives Send plus this name; this empty or
    /// both equal gives Send 2; other Edit 2 and this Edit gives Send 2 from the leftover text;
    /// this Edit Draft and other Edit gives Send Draft; unrelated names give Send 2.
    /// </summary>
    string getNewBehaviorName(string? otherDetailsFormViewName)
    {
        string? thisDetailsFormViewName = FormViewWidget?.DetailsFormView?.Name;

        // Falls back to ToString and then to the Id padded to four digits; for example, Id 5 gives
        // Behavior [0005].
        string oldBehaviorName = Behavior?.Name ?? Behavior?.ToString() ?? $"Behavior [{Behavior?.Id:0000}]";

        if (string.IsNullOrEmpty(otherDetailsFormViewName)
         && string.IsNullOrEmpty(thisDetailsFormViewName))
        {
            return oldBehaviorName;
        }

        if (string.IsNullOrEmpty(otherDetailsFormViewName))
        {
            return $"{oldBehaviorName} {thisDetailsFormViewName}";
        }

        if (string.IsNullOrEmpty(thisDetailsFormViewName))
        {
            return $"{oldBehaviorName} 2";
        }

        if (Object.Equals(thisDetailsFormViewName, otherDetailsFormViewName))
        {
            return $"{oldBehaviorName} 2";
        }

        // bearbeiten/bearbeiten 2
        if (otherDetailsFormViewName.Contains(thisDetailsFormViewName))
        {
            string newBehaviorPostFix = otherDetailsFormViewName.Replace(thisDetailsFormViewName, "")
                                                                .Trim();

            return $"{oldBehaviorName} {newBehaviorPostFix}";
        }

        // bearbeiten 2/bearbeiten
        if (thisDetailsFormViewName.Contains(otherDetailsFormViewName))
        {
            string newBehaviorPostFix = thisDetailsFormViewName.Replace(otherDetailsFormViewName, "")
                                                               .Trim();

            return $"{oldBehaviorName} {newBehaviorPostFix}";
        }

        return $"{oldBehaviorName} 2";
    }

    /// <summary>
    /// All view behaviors of one behavior, oldest first by CreatedOn.
    /// </summary>
    public static IList<ViewBehavior>? AllObjects(Behavior behavior)
    {
        return ObjectsUsingSql(
                               $"""
                                select
                                   {GetColumnNamesAsString("x")}
                                from
                                   {TableName} x
                                where
                                   x.{Attributes.ViewBehavior.Behavior}={behavior.Id}
                                order by
                                   x.CreatedOn
                                """
                             , default);
    }

    /// <summary>
    /// True when there is no visibility condition. Otherwise the property named by the condition's
    /// technical name must hold boolean true, so a null or non-boolean value hides the behavior.
    /// </summary>
    public bool IsVisibleFor(Object? currentObject)
    {
        Attribute? visibilityAttribute = VisibilityCondition;

        if (visibilityAttribute == null)
        {
            return true;
        }

        string technicalName = visibilityAttribute.TechnicalName;

        return Reflection.GetProperty(currentObject, technicalName) is true;
    }

    /// <summary>
    /// Same rule as IsVisibleFor, applied to EnablingCondition.
    /// </summary>
    public bool IsEnabledFor(Object? currentObject)
    {
        Attribute? enablingAttribute = EnablingCondition;

        if (enablingAttribute == null)
        {
            return true;
        }

        string technicalName = enablingAttribute.TechnicalName;

        return Reflection.GetProperty(currentObject, technicalName) is true;
    }

    /// <summary>
    /// True when either the view behavior's own question or the behavior's question is non-empty.
    /// </summary>
    public bool HasConfirmationQuestion()
    {
        if (string.IsNullOrEmpty(ConfirmationQuestion)
            && string.IsNullOrEmpty(Behavior?.ConfirmationQuestion))
        {
            return false;
        }

        return true;
    }

    public string? GetConfirmationQuestion()
    {
        // Falls back to the behavior's question only when the view behavior's own question is
        // null.
        return ConfirmationQuestion ?? Behavior?.ConfirmationQuestion;
    }

    public string? EffectiveCaption
    {
        get
        {
            // A blank or whitespace-only preferred caption falls back to the behavior's name.
            if (!string.IsNullOrWhiteSpace(PreferredCaption))
            {
                return PreferredCaption;
            }

            return Behavior?.Name;
        }
    }

    public Entity? ViewEntity
    {
        get
        {
            // First non-null entity in this order: form view, additional form view, auto-start
            // form view, widget.
            return FormView?.Entity
                   ?? AdditionalFormView?.Entity
                   ?? AutoStartFormView?.Entity
                   ?? FormViewWidget?.Entity;
        }
    }

    public void BehaviorChanged(Object? previousValue, Object? newValue)
    {
        CopyPropertiesFromBehavior();
    }
    
    /// <summary>
    /// Setting an image clears ImageIndex; clearing the image leaves the index as it is.
    /// </summary>
    public void ImageChanged(File previousValue, File newValue)
    {
        if (Image == null)
        {
            return;
        }

        ImageIndex = null;
    }

    public void PreferredCaptionChanged(string previousValue, string newValue)
    {
        updateShowCaption();
    }

    /// <summary>
    /// Behaviors of the view entity, sorted by name; null when there is no view entity.
    /// </summary>
    public override IList<Behavior>? GetAllowedBehaviors()
    {
        Entity? entity = ViewEntity;

        if (entity == null)
        {
            return default;
        }

        return entity.Behaviors?.OrderBy(x => x.Name)
                     .ToList();
    }

    /// <summary>
    /// Boolean attributes with maximum cardinality 1, ordered by display text; null when there is
    /// no view entity.
    /// </summary>
    public override IList<Attribute>? GetAllowedValuesForBooleanAttributes()
    {
        Entity? entity = ViewEntity;

        if (entity == null)
        {
            return default;
        }

        return entity.Attributes?.Where(x => Object.Equals(x.AttributeType, AttributeTypeBase.Boolean))
                     .Where(x => x.MaximumCardinality == 1)
                     .OrderBy(x => x.ToString())
                     .ToList();
    }

    /// <summary>
    /// Overwrites every listed setting, so the view behavior's own values are replaced. With no
    /// behavior, they all become null.
    /// </summary>
    public void CopyPropertiesFromBehavior()
    {
        ConfirmationQuestion = Behavior?.ConfirmationQuestion;
        Name                 = Behavior?.Name;
        Comment              = Behavior?.Comment;
        KeyboardShortcut     = Behavior?.KeyboardShortcut;
        ImageIndex           = Behavior?.ImageIndex;
        Image                = Behavior?.Image;
        RequiresValidity     = Behavior?.RequiresValidity;
        AlignRight           = Behavior?.AlignRight;
        PreferredCaption     = Behavior?.PreferredCaption;
        ShowCaption          = Behavior?.ShowCaption;
        VisibilityCondition  = Behavior?.VisibilityCondition;
        EnablingCondition    = Behavior?.EnablingCondition;
    }

    /// <summary>
    /// Once ShowCaption is true, it stays true. Otherwise it becomes true exactly when the
    /// preferred caption is non-empty.
    /// </summary>
    void updateShowCaption()
    {
        // user already decided, don't change
        if (ShowCaption.ValueAsBoolean())
        {
            return;
        }

        ShowCaption = !string.IsNullOrEmpty(PreferredCaption);
    }
}
