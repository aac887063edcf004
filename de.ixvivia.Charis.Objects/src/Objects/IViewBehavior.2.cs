using System.Collections.Generic; // Required for IList

namespace de.ixvivia.Charis.Objects.Objects
{
	/// <summary>
	/// Declares callbacks for changes to a view behavior's behavior, image and preferred caption,
	/// plus queries returning allowed behaviors and an attribute list for boolean values.
	/// </summary>
	internal interface IViewBehavior
	{
		void BehaviorChanged(de.ixvivia.Charis.Objects.Abstract.Object previousValue, de.ixvivia.Charis.Objects.Abstract.Object newValue);
		void ImageChanged(File previousValue, File newValue);
		void PreferredCaptionChanged(string previousValue, string newValue);

		IList<Behavior> GetAllowedBehaviors();
		IList<Attribute> GetAllowedValuesForBooleanAttributes();
	}
}
