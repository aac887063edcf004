/*
 * Adds behavior logic on top of the generated base. It finds the entity of whichever GUI element
 * owns the behavior and keeps the enabled flags and the parameter form view in step with the
 * parameter entity. It also refreshes the owning form view after saves and deletes. Change
 * handlers for name, image, parameter entity and preferred caption update the properties that
 * depend on them. After a save, the entity administration is touched through DbSettings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects;

public class Behavior : BehaviorBase, IBehavior
{
    #region public methods

    /// <summary>
    /// The owners are checked in a fixed order, from FormView to FormViewWidget. The first entity
    /// found is returned, or null if none has one.
    /// </summary>
    public Entity GetEntityBasedOnGuiOwner()
    {
        return FormView?.Entity ?? AdditionalFormView?.Entity ?? AutoStartFormView?.Entity ??
               FormViewWidget?.Entity;
    }

    public void UpdateFlags()
    {
        // Any exception from the flag updates is swallowed, so callers never see it.
        try
        {
            updateParameterFormViewEnabled();
            updateRunCodeForInitParameterEnabled();
        }
        catch (Exception)
        {
            // ignored
        }
    }

    public override void ExecuteSubsequentTasks()
    {
        base.ExecuteSubsequentTasks();

        // refresh the FormView
        var fv = FormView;
        // The entity is read before the refresh, and the color is then updated on that same
        // entity.
        var e = fv?.Entity;
        fv?.Refresh();
        // refresh color of the entity
        e?.UpdateColor();
        AdministrationOfEntities.TouchOwn(DbSettings);
    }

    public override void DeleteInDatabase()
    {
        // FormView is read before the base delete, so the view that held this behavior can still
        // be refreshed afterwards.
        var fv = FormView;
        base.DeleteInDatabase();
        fv?.Refresh();
    }

    public override IList<Attribute> GetAllowedValuesForBooleanAttributes()
    {
        // Unlike GetEntityBasedOnGuiOwner, the behavior's own Entity is checked first. It returns
        // single-valued Boolean attributes sorted by their text, or null when no entity or
        // attribute list is found.
        return (Entity ?? FormView?.Entity ?? AdditionalFormView?.Entity ?? AutoStartFormView?.Entity ??
                FormViewWidget?.Entity)?.Attributes?.Where(x =>
            Equals(x.AttributeType, AttributeTypeBase.Boolean) && x.MaximumCardinality == 1).OrderBy(x => x.ToString())
            .ToList();
    }

    /// <summary>
    /// updates the technical name if the name changes, see setter in model
    /// </summary>
    /// <param name="previousValue"></param>
    /// <param name="newValue">the new name</param>
    public void NameChanged(string previousValue, string newValue)
    {
        TechnicalName = TechnicalName.TechnicalName(previousValue, newValue);
    }

    /// <summary>
    /// update the image index
    /// </summary>
    /// <param name="previousValue"></param>
    /// <param name="newValue"></param>
    public void ImageChanged(File previousValue, File newValue)
    {
        // When no image is set, the index is left as it is. Otherwise it is reset to null.
        if (Image == null)
            return;
        ImageIndex = null;
    }

    /// <summary>
    /// update the ParameterFormView-property
    /// </summary>
    /// <param name="previousValue"></param>
    /// <param name="newValue"></param>
    public void ParameterEntityChanged(Abstract.Object previousValue, Abstract.Object newValue)
    {
        updateRunCodeForInitParameterEnabled();
        updateParameterFormViewEnabled();
        // Takes the first form view of the parameter entity, or null when there is no entity or no
        // form view.
        ParameterFormView = ParameterEntity?.FormViews?.FirstOrDefault();
    }

    #endregion

    private void updateParameterFormViewEnabled()
    {
        ParameterFormViewEnabled = ParameterEntity != null;
    }

    private void updateRunCodeForInitParameterEnabled()
    {
        RunCodeForInitParameterEnabled = ParameterEntity != null;
    }

    public void PreferredCaptionChanged(string previousValue, string newValue)
    {
        updateShowCaption();
    }

    private void updateShowCaption()
    {
        // ShowCaption is only ever switched on here. Once it is true it stays true; otherwise it
        // becomes true when a preferred caption is present.
        if (ShowCaption.ValueAsBoolean())
            return;
        ShowCaption = !string.IsNullOrEmpty(PreferredCaption);
    }
}
