/*
 * Copies a form view widget's state from an XML element into this object's properties, one child
 * element per property. UpdateFromXml first lets the base class read the node, then enters quiet
 * mode and walks the child nodes, choosing a case by element name. Scalar values come from inner
 * text, with numbers parsed in invariant culture. References are resolved by the Loid attribute
 * first and then by name or full name. The ViewBehaviors and Behaviors elements are merged into
 * owned compositions, which creates, updates and deletes database rows; pending subsequent tasks
 * run after the loop, and quiet mode is left in a finally block.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml;
	using de.ixvivia.Charis.Objects.Abstract;
	using de.ixvivia.Charis.Conf;
	using de.ixvivia.Charis.Tools;
	using Object = de.ixvivia.Charis.Objects.Abstract.Object;
	
	/// <summary>
	/// base object for all FormViewWidget implementations
	/// <para>
	/// WARNING: Please implement logic only in the class FormViewWidget!
	/// This class is generated and may be overwritten during the next code
	/// generation. 
	/// </para>
	/// 
	/// </summary>
	public abstract partial class FormViewWidgetBase : Object
	{
		/// <summary>
		/// Updates data of this object from the specified xml node.
		/// </summary>
		/// <param name="node">The xml node.</param>
		public override void UpdateFromXml(XmlNode node)
		{
			// The base class reads its own part of the node before the widget-specific children
			// are handled here.
			base.UpdateFromXml(node);
			
			// Paired with StopQuietMode in the finally block, so a parse exception thrown inside
			// the loop still ends quiet mode.
			StartQuietMode();
						
			try
			{
				foreach(XmlNode subNode in node.ChildNodes)
				{
					// Inner text and the Loid attribute are captured once per child. Attributes is
					// null for non-element nodes such as text or comments, so the null-conditional
					// chain gives a null loidAttribute for them.
					var v = new
					{
					 	innerText = subNode.InnerText,
						loidAttribute = subNode.Attributes?["Loid"]?.Value
				 	};
				    
					// The string switch is case-sensitive, and element names not listed are
					// skipped without error.
					switch (subNode.Name) 
					{
						case "Loid":
							// Empty text clears Loid, while malformed text makes the Guid
							// constructor throw. The object is saved right away, so children that
							// come later in the XML work against a stored object.
							Loid = string.IsNullOrEmpty(v.innerText) ? null : new Guid(v.innerText);
							UpdateObjectInDatabase();
							break;
						case "FormView":
							// Reference pattern: a missing or empty Loid attribute sets null
							// whatever the inner text says. Otherwise the lookup is by Loid,
							// falling back to Fullname. For example, <FormView
							// Loid="">Main</FormView> yields null, and a malformed attribute makes
							// Guid.Parse throw.
							FormView = string.IsNullOrEmpty(v.loidAttribute) ? null : ObjectByValue<FormView>("Loid", Guid.Parse(v.loidAttribute)) ?? ObjectByValue<FormView>("Fullname", v.innerText);
							break;
						case "Attribute":
							Attribute = string.IsNullOrEmpty(v.loidAttribute) ? null : ObjectByValue<Attribute>("Loid", Guid.Parse(v.loidAttribute)) ?? ObjectByValue<Attribute>("Name", v.innerText);
							break;
						case "AttributeType":
							AttributeType = string.IsNullOrEmpty(v.loidAttribute) ? null : ObjectByValue<AttributeType>("Loid", Guid.Parse(v.loidAttribute)) ?? ObjectByValue<AttributeType>("Name", v.innerText);
							break;
						case "WidgetType":
							// Only candidates in AllowedWidgetTypes are searched. Loids are
							// compared as strings from Guid.ToString(), which is lowercase with
							// hyphens, so an uppercase attribute misses here and the lookup falls
							// back to matching by name.
							WidgetType = string.IsNullOrEmpty(v.loidAttribute) ? null : AllowedWidgetTypes?.FirstOrDefault(o => o.Loid?.ToString() == v.loidAttribute) ?? AllowedWidgetTypes?.FirstOrDefault(o => o.Name == v.innerText);
							break;
						case "ReferencedEntity":
							ReferencedEntity = string.IsNullOrEmpty(v.loidAttribute) ? null : ObjectByValue<Entity>("Loid", Guid.Parse(v.loidAttribute)) ?? ObjectByValue<Entity>("Name", v.innerText);
							break;
						case "FormatString":
							FormatString = v.innerText;
							break;
						case "Name":
							Name = v.innerText;
							break;
						case "Name_de":
							Name_de = v.innerText;
							break;
						case "LabelOnTop":
							// bool.Parse accepts "true" or "false" in any case, with surrounding
							// whitespace; any other text such as "1" throws, and empty text yields
							// null.
							LabelOnTop = string.IsNullOrEmpty(v.innerText) ? null : bool.Parse(v.innerText);
							break;
						case "LabelAsTab":
							LabelAsTab = string.IsNullOrEmpty(v.innerText) ? null : bool.Parse(v.innerText);
							break;
						case "Comment":
							Comment = v.innerText;
							break;
						case "Width":
							// Invariant culture keeps parsing independent of the machine's locale;
							// "1,000" throws because the default integer style allows no group
							// separators.
							Width = string.IsNullOrEmpty(v.innerText) ? null : int.Parse(v.innerText, System.Globalization.CultureInfo.InvariantCulture);
							break;
						case "UseAdditionalWidth":
							UseAdditionalWidth = string.IsNullOrEmpty(v.innerText) ? null : bool.Parse(v.innerText);
							break;
						case "Height":
							Height = string.IsNullOrEmpty(v.innerText) ? null : int.Parse(v.innerText, System.Globalization.CultureInfo.InvariantCulture);
							break;
						case "UseAdditionalHeight":
							UseAdditionalHeight = string.IsNullOrEmpty(v.innerText) ? null : bool.Parse(v.innerText);
							break;
						case "Rows":
							Rows = string.IsNullOrEmpty(v.innerText) ? null : int.Parse(v.innerText, System.Globalization.CultureInfo.InvariantCulture);
							break;
						case "AdjacentToPredecessor":
							AdjacentToPredecessor = string.IsNullOrEmpty(v.innerText) ? null : bool.Parse(v.innerText);
							break;
						case "TableView":
							// Same Loid-then-name lookup, restricted to AvailableTableViews.
							TableView = string.IsNullOrEmpty(v.loidAttribute) ? null : AvailableTableViews?.FirstOrDefault(o => o.Loid?.ToString() == v.loidAttribute) ?? AvailableTableViews?.FirstOrDefault(o => o.Name == v.innerText);
							break;
						case "AttributeForFocusedRow":
							AttributeForFocusedRow = string.IsNullOrEmpty(v.loidAttribute) ? null : AllowedValuesForAttributeForFocusedRow?.FirstOrDefault(o => o.Loid?.ToString() == v.loidAttribute) ?? AllowedValuesForAttributeForFocusedRow?.FirstOrDefault(o => o.Name == v.innerText);
							break;
						case "AttributeForFilteredList":
							AttributeForFilteredList = string.IsNullOrEmpty(v.loidAttribute) ? null : AllowedValuesForAttributeForFilteredList?.FirstOrDefault(o => o.Loid?.ToString() == v.loidAttribute) ?? AllowedValuesForAttributeForFilteredList?.FirstOrDefault(o => o.Name == v.innerText);
							break;
						case "DetailsFormView":
							// For form views the fallback matches Fullname instead of Name.
							DetailsFormView = string.IsNullOrEmpty(v.loidAttribute) ? null : AllowedDetailsFormViews?.FirstOrDefault(o => o.Loid?.ToString() == v.loidAttribute) ?? AllowedDetailsFormViews?.FirstOrDefault(o => o.Fullname == v.innerText);
							break;
						case "EmbeddedFormView":
							EmbeddedFormView = string.IsNullOrEmpty(v.loidAttribute) ? null : AllowedEmbeddedFormViews?.FirstOrDefault(o => o.Loid?.ToString() == v.loidAttribute) ?? AllowedEmbeddedFormViews?.FirstOrDefault(o => o.Fullname == v.innerText);
							break;
						case "NameForSingular":
							NameForSingular = v.innerText;
							break;
						case "Mandatory":
							Mandatory = string.IsNullOrEmpty(v.innerText) ? null : bool.Parse(v.innerText);
							break;
						case "ReadOnly":
							ReadOnly = string.IsNullOrEmpty(v.innerText) ? null : bool.Parse(v.innerText);
							break;
						case "ValueInvisible":
							ValueInvisible = string.IsNullOrEmpty(v.innerText) ? null : bool.Parse(v.innerText);
							break;
						case "WidgetClass":
							WidgetClass = v.innerText;
							break;
						case "DisplayValue":
							DisplayValue = v.innerText;
							break;
						case "RunCodeWhenActivated":
							RunCodeWhenActivated = string.IsNullOrEmpty(v.innerText) ? null : bool.Parse(v.innerText);
							break;
						case "ViewBehaviors":
							UpdateObjectInDatabase();
							// The widget is saved before its compositions are linked to it. The
							// current children are snapshotted, each matched one is removed from
							// the snapshot, and whatever remains is deleted. Example: existing A,
							// B and C with XML listing A and D updates A, creates D, and deletes B
							// and C.
							List<Object> toBeDeletedViewBehaviors  = ViewBehaviors.Cast<Object>().ToList();
							foreach	(XmlNode subSubNode in subNode.ChildNodes)
							{
								string loid = subSubNode.GetChildNodeValue("Loid");
								string name = subSubNode.GetChildNodeValue("Name");
								// Matching runs only among this widget's compositions: by the Loid
								// child, then by the Name child, and otherwise a new composition
								// is created. A Loid that is present but unknown still falls back
								// to the name.
								var  obj = (string.IsNullOrEmpty(loid) ? null : CompositionByValue<ViewBehavior>("FormViewWidget", "Loid", Guid.Parse(loid))) ?? CompositionByValue<ViewBehavior>("FormViewWidget", "Name", name) ?? NewComposition<ViewBehavior>("FormViewWidget");
								toBeDeletedViewBehaviors.Remove(obj);
								obj.UpdateFromXml(subSubNode);
								// The back reference is set after the child's own XML update, so
								// that update cannot override it; the as-cast yields null if this
								// instance is not a FormViewWidget.
								obj.FormViewWidget = this as FormViewWidget;
								obj.UpdateObjectInDatabase();
							}
							// Leftovers are deleted only after every listed child has been
							// processed.
							foreach(var o in toBeDeletedViewBehaviors )
								o.DeleteInDatabase();
							break;
						case "Behaviors":
							UpdateObjectInDatabase();
							// Same merge scheme as ViewBehaviors, applied to Behaviors.
							List<Object> toBeDeletedBehaviors  = Behaviors.Cast<Object>().ToList();
							foreach	(XmlNode subSubNode in subNode.ChildNodes)
							{
								string loid = subSubNode.GetChildNodeValue("Loid");
								string name = subSubNode.GetChildNodeValue("Name");
								var  obj = (string.IsNullOrEmpty(loid) ? null : CompositionByValue<Behavior>("FormViewWidget", "Loid", Guid.Parse(loid))) ?? CompositionByValue<Behavior>("FormViewWidget", "Name", name) ?? NewComposition<Behavior>("FormViewWidget");
								toBeDeletedBehaviors.Remove(obj);
								obj.UpdateFromXml(subSubNode);
								obj.FormViewWidget = this as FormViewWidget;
								obj.UpdateObjectInDatabase();
							}
							foreach(var o in toBeDeletedBehaviors )
								o.DeleteInDatabase();
							break;
						case "DefaultViewBehavior":
							// The lookup searches ViewBehaviors as they stand at this point in the
							// loop, so a new behavior is found only if the ViewBehaviors element
							// came earlier in the XML.
							DefaultViewBehavior = string.IsNullOrEmpty(v.loidAttribute) ? null :ViewBehaviors?.FirstOrDefault(o => o.Loid?.ToString() == v.loidAttribute) ??  ViewBehaviors?.FirstOrDefault(o => o.Name == v.innerText);
							break;
						case "DefaultBehavior":
							// Same ordering dependency on the earlier Behaviors element.
							DefaultBehavior = string.IsNullOrEmpty(v.loidAttribute) ? null :Behaviors?.FirstOrDefault(o => o.Loid?.ToString() == v.loidAttribute) ??  Behaviors?.FirstOrDefault(o => o.Name == v.innerText);
							break;
						case "TargetAttribute":
							// Candidates come from AllowedValuesForTargetAttribute; if that is
							// null, the result is null.
							TargetAttribute = string.IsNullOrEmpty(v.loidAttribute) ? null : AllowedValuesForTargetAttribute?.FirstOrDefault(o => o.Loid?.ToString() == v.loidAttribute) ?? AllowedValuesForTargetAttribute?.FirstOrDefault(o => o.Name == v.innerText);
							break;
						case "AllowedTargetValues":
							AllowedTargetValues = string.IsNullOrEmpty(v.loidAttribute) ? null : AllowedValuesForAllowedTargetValues?.FirstOrDefault(o => o.Loid?.ToString() == v.loidAttribute) ?? AllowedValuesForAllowedTargetValues?.FirstOrDefault(o => o.Name == v.innerText);
							break;
						case "ForeColor":
							ForeColor = v.innerText;
							break;
						case "BackColor":
							BackColor = v.innerText;
							break;
						case "NoBorderEnabled":
							NoBorderEnabled = string.IsNullOrEmpty(v.innerText) ? null : bool.Parse(v.innerText);
							break;
						case "NoBorder":
							NoBorder = string.IsNullOrEmpty(v.innerText) ? null : bool.Parse(v.innerText);
							break;
						case "FilterByContains":
							FilterByContains = string.IsNullOrEmpty(v.innerText) ? null : bool.Parse(v.innerText);
							break;
						case "FilterByContainsEnabled":
							FilterByContainsEnabled = string.IsNullOrEmpty(v.innerText) ? null : bool.Parse(v.innerText);
							break;
						case "NoTrim":
							NoTrim = string.IsNullOrEmpty(v.innerText) ? null : bool.Parse(v.innerText);
							break;
						case "NoTrimEnabled":
							NoTrimEnabled = string.IsNullOrEmpty(v.innerText) ? null : bool.Parse(v.innerText);
							break;
						case "PeriodicallyUpdateValue":
							// Parsed as an invariant-culture integer, with empty text giving null.
							PeriodicallyUpdateValue = string.IsNullOrEmpty(v.innerText) ? null : int.Parse(v.innerText, System.Globalization.CultureInfo.InvariantCulture);
							break;
						case "AutomaticallyCommitValue":
							AutomaticallyCommitValue = string.IsNullOrEmpty(v.innerText) ? null : int.Parse(v.innerText, System.Globalization.CultureInfo.InvariantCulture);
							break;
						case "FontName":
							FontName = v.innerText;
							break;
						case "FontSize":
							// Decimal in invariant culture: "10.5" parses as ten and a half even
							// where the comma is the decimal separator.
							FontSize = string.IsNullOrEmpty(v.innerText) ? null : decimal.Parse(v.innerText, System.Globalization.CultureInfo.InvariantCulture);
							break;
						case "IsFontNameEnabled":
							IsFontNameEnabled = string.IsNullOrEmpty(v.innerText) ? null : bool.Parse(v.innerText);
							break;
						case "IsFontSizeEnabled":
							IsFontSizeEnabled = string.IsNullOrEmpty(v.innerText) ? null : bool.Parse(v.innerText);
							break;
						case "SelectedBehavior":
							// Unlike DefaultBehavior, this lookup is global through ObjectByValue
							// and not limited to this widget's Behaviors.
							SelectedBehavior = string.IsNullOrEmpty(v.loidAttribute) ? null : ObjectByValue<Behavior>("Loid", Guid.Parse(v.loidAttribute)) ?? ObjectByValue<Behavior>("Name", v.innerText);
							break;
						case "SelectedViewBehavior":
							SelectedViewBehavior = string.IsNullOrEmpty(v.loidAttribute) ? null : ObjectByValue<ViewBehavior>("Loid", Guid.Parse(v.loidAttribute)) ?? ObjectByValue<ViewBehavior>("Name", v.innerText);
							break;
					}
				}
				// Runs only when every child parsed without throwing; an exception skips it but
				// still reaches the finally block.
				ExecuteSubsequentTasks();
			}
			finally
			{
				// Runs on both normal and exceptional exit, balancing StartQuietMode.
				StopQuietMode();
			}
		}
	}
}
