/*
 * Declares callbacks for changes to an entry point's form view, image index, image and hidden
 * flag, and queries listing entity form views and integer attributes.
 */
using System.Collections.Generic; // Required for IList

namespace de.ixvivia.Charis.Objects.Objects
{
	internal interface IUserEntryPoint
	{
		void FormViewChanged(de.ixvivia.Charis.Objects.Abstract.Object previousValue, de.ixvivia.Charis.Objects.Abstract.Object newValue);
		void ImageIndexChanged(int? previousValue, int? newValue);
		void ImageChanged(File previousValue, File newValue);
		void HiddenChanged(bool? previousValue, bool? newValue);

		IList<FormView> GetEntityFormViews();
		IList<Attribute> GetIntegerAttributes();
	}
}
