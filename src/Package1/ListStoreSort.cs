/*
 * Binds a component that holds a text field and a GList, caching both after the base class has
 * built them from the package.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class ListStoreSort : GComponent
	{
		public GTextField mTxtSort;
		public GList mListBooks;
		public const string URL = "ui://8cgldi7yawf8cg";

		public static ListStoreSort CreateInstance()
		{
			return (ListStoreSort)UIPackage.CreateObject("Package1", "ListStoreSort");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mTxtSort = (GTextField)GetChild("TxtSort");
			mListBooks = (GList)GetChild("ListBooks");
		}
	}
}
