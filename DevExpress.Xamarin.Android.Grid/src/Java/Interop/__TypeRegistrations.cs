/*
 * Maps Java class names from three of the grid's Java packages to managed types for the Java
 * interop type manager. RegisterPackages gives the runtime three package prefixes, each paired by
 * index with a lookup converter. When the runtime asks a converter about a Java class name, the
 * converter builds its package's name table on first use. It then passes that table and the name
 * to Lookup, which asks TypeManager for the managed type name and loads it through reflection.
 * Each table is a static field that every later lookup in that package reuses.
 */
namespace Java.Interop {
	/// <summary>
	/// All members are static. The comment lines above each table field name the Java classes that
	/// table maps, one per entry; the counts are three, twenty-three and three.
	/// </summary>
	internal class __TypeRegistrations {
		// .class Lcom/devexpress/dxgrid/BuildConfig;
		// .class Lcom/devexpress/dxgrid/EndlessScrollMode;
		// .class Lcom/devexpress/dxgrid/GridControl;
		static string[] package_com_devexpress_dxgrid_mappings;
		// .class Lcom/devexpress/dxgrid/models/AppearanceBase;
		// .class Lcom/devexpress/dxgrid/models/CellAppearance;
		// .class Lcom/devexpress/dxgrid/models/CellAppearanceBase;
		// .class Lcom/devexpress/dxgrid/models/ColumnSortOrder;
		// .class Lcom/devexpress/dxgrid/models/ContentAlignment;
		// .class Lcom/devexpress/dxgrid/models/DateColumnModel;
		// .class Lcom/devexpress/dxgrid/models/FixedStyle;
		// .class Lcom/devexpress/dxgrid/models/GridColumnModel;
		// .class Lcom/devexpress/dxgrid/models/GridControlModel;
		// .class Lcom/devexpress/dxgrid/models/GridElement;
		// .class Lcom/devexpress/dxgrid/models/GridLength;
		// .class Lcom/devexpress/dxgrid/models/GroupInfo;
		// .class Lcom/devexpress/dxgrid/models/ImageColumnModel;
		// .class Lcom/devexpress/dxgrid/models/LineBreakMode;
		// .class Lcom/devexpress/dxgrid/models/NumberColumnModel;
		// .class Lcom/devexpress/dxgrid/models/PickerColumnModel;
		// .class Lcom/devexpress/dxgrid/models/SwipeAppearance;
		// .class Lcom/devexpress/dxgrid/models/SwipeButtonModel;
		// .class Lcom/devexpress/dxgrid/models/SwipeButtonModel$Location;
		// .class Lcom/devexpress/dxgrid/models/SwitchColumnModel;
		// .class Lcom/devexpress/dxgrid/models/TemplateColumnModel;
		// .class Lcom/devexpress/dxgrid/models/TextColumnModel;
		// .class Lcom/devexpress/dxgrid/models/TextColumnModelBase;
		static string[] package_com_devexpress_dxgrid_models_mappings;
		// .class Lcom/devexpress/dxgrid/providers/ImageCellViewProvider;
		// .class Lcom/devexpress/dxgrid/providers/SwitchCellViewProvider;
		// .class Lcom/devexpress/dxgrid/providers/TextCellViewProvider;
		static string[] package_com_devexpress_dxgrid_providers_mappings;
		/// <summary>
		/// The prefix array and the converter array are parallel: the converter at index i answers
		/// for the prefix at index i. Adding a package means inserting both its prefix and its
		/// converter at the same position, or names will be looked up in the wrong table.
		/// </summary>
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages(
					new [] { "com/devexpress/dxgrid", "com/devexpress/dxgrid/models", "com/devexpress/dxgrid/providers" }, 
					new System.Converter<string, System.Type> [] {
						new System.Converter<string, System.Type> (lookup_com_devexpress_dxgrid_package),
						new System.Converter<string, System.Type> (lookup_com_devexpress_dxgrid_models_package),
						new System.Converter<string, System.Type> (lookup_com_devexpress_dxgrid_providers_package),
					});
		}
		
		/// <summary>
		/// Returns null when TypeManager finds nothing for javaType in the given table. It also
		/// returns null when Type.GetType cannot resolve the returned name, because this overload
		/// of Type.GetType does not throw for a missing type. Otherwise it returns the loaded
		/// managed Type.
		/// </summary>
		static System.Type Lookup (string[] mappings, string javaType)
		{
			string t = TypeManager.LookupTypeMapping (mappings, javaType);
			if (t == null)
				return null;
			return System.Type.GetType (t);
		}
	
		/// <summary>
		/// Each entry has the form "javaName:managedName", with the Java name in slash-separated
		/// form. For example, the GridControl entry pairs "com/devexpress/dxgrid/GridControl"
		/// before the colon with a managed type name after it.
		/// </summary>
		static System.Type lookup_com_devexpress_dxgrid_package (string klass)
		{
			// The table is built on the first call rather than at registration. If two threads
			// arrive together, each builds an identical array, so whichever assignment lands last
			// gives the same lookups.
			if (package_com_devexpress_dxgrid_mappings == null) {
				package_com_devexpress_dxgrid_mappings = new string[] {
					"com/devexpress/dxgrid/BuildConfig:DevExpress.XamarinAndroid.Grid.BuildConfig",
					"com/devexpress/dxgrid/EndlessScrollMode:DevExpress.XamarinAndroid.Grid.EndlessScrollMode",
					"com/devexpress/dxgrid/GridControl:DevExpress.XamarinAndroid.Grid.GridControl",
				};
			}
			// klass is passed through unchanged, so it must be in the same slash-separated form as
			// the left side of the entries.
			return Lookup (package_com_devexpress_dxgrid_mappings, klass);
		}
		
		static System.Type lookup_com_devexpress_dxgrid_models_package (string klass)
		{
			// This is the same lazy, build-once pattern as the root package table, here with
			// twenty-three entries.
			if (package_com_devexpress_dxgrid_models_mappings == null) {
				// The SwipeButtonModel$Location entry names a nested Java class. It is written
				// with '$' on the Java side and with '/' between the outer and inner names on the
				// managed side.
				package_com_devexpress_dxgrid_models_mappings = new string[] {
					"com/devexpress/dxgrid/models/AppearanceBase:DevExpress.XamarinAndroid.Grid.AppearanceBase",
					"com/devexpress/dxgrid/models/CellAppearance:DevExpress.XamarinAndroid.Grid.CellAppearance",
					"com/devexpress/dxgrid/models/CellAppearanceBase:DevExpress.XamarinAndroid.Grid.CellAppearanceBase",
					"com/devexpress/dxgrid/models/ColumnSortOrder:DevExpress.XamarinAndroid.Grid.ColumnSortOrder",
					"com/devexpress/dxgrid/models/ContentAlignment:DevExpress.XamarinAndroid.Grid.ContentAlignment",
					"com/devexpress/dxgrid/models/DateColumnModel:DevExpress.XamarinAndroid.Grid.DateColumnModel",
					"com/devexpress/dxgrid/models/FixedStyle:DevExpress.XamarinAndroid.Grid.FixedStyle",
					"com/devexpress/dxgrid/models/GridColumnModel:DevExpress.XamarinAndroid.Grid.GridColumnModel",
					"com/devexpress/dxgrid/models/GridControlModel:DevExpress.XamarinAndroid.Grid.GridControlModel",
					"com/devexpress/dxgrid/models/GridElement:DevExpress.XamarinAndroid.Grid.GridElement",
					"com/devexpress/dxgrid/models/GridLength:DevExpress.XamarinAndroid.Grid.GridLength",
					"com/devexpress/dxgrid/models/GroupInfo:DevExpress.XamarinAndroid.Grid.GroupInfo",
					"com/devexpress/dxgrid/models/ImageColumnModel:DevExpress.XamarinAndroid.Grid.ImageColumnModel",
					"com/devexpress/dxgrid/models/LineBreakMode:DevExpress.XamarinAndroid.Grid.LineBreakMode",
					"com/devexpress/dxgrid/models/NumberColumnModel:DevExpress.XamarinAndroid.Grid.NumberColumnModel",
					"com/devexpress/dxgrid/models/PickerColumnModel:DevExpress.XamarinAndroid.Grid.PickerColumnModel",
					"com/devexpress/dxgrid/models/SwipeAppearance:DevExpress.XamarinAndroid.Grid.SwipeAppearance",
					"com/devexpress/dxgrid/models/SwipeButtonModel:DevExpress.XamarinAndroid.Grid.SwipeButtonModel",
					"com/devexpress/dxgrid/models/SwipeButtonModel$Location:DevExpress.XamarinAndroid.Grid.SwipeButtonModel/Location",
					"com/devexpress/dxgrid/models/SwitchColumnModel:DevExpress.XamarinAndroid.Grid.SwitchColumnModel",
					"com/devexpress/dxgrid/models/TemplateColumnModel:DevExpress.XamarinAndroid.Grid.TemplateColumnModel",
					"com/devexpress/dxgrid/models/TextColumnModel:DevExpress.XamarinAndroid.Grid.TextColumnModel",
					"com/devexpress/dxgrid/models/TextColumnModelBase:DevExpress.XamarinAndroid.Grid.TextColumnModelBase",
				};
			}
			return Lookup (package_com_devexpress_dxgrid_models_mappings, klass);
		}
		
		static System.Type lookup_com_devexpress_dxgrid_providers_package (string klass)
		{
			// The providers table follows the same lazy pattern and holds three entries.
			if (package_com_devexpress_dxgrid_providers_mappings == null) {
				package_com_devexpress_dxgrid_providers_mappings = new string[] {
					"com/devexpress/dxgrid/providers/ImageCellViewProvider:DevExpress.XamarinAndroid.Grid.ImageCellViewProvider",
					"com/devexpress/dxgrid/providers/SwitchCellViewProvider:DevExpress.XamarinAndroid.Grid.SwitchCellViewProvider",
					"com/devexpress/dxgrid/providers/TextCellViewProvider:DevExpress.XamarinAndroid.Grid.TextCellViewProvider",
				};
			}
			// A class under this prefix with no entry in the table yields null from Lookup rather
			// than an exception.
			return Lookup (package_com_devexpress_dxgrid_providers_mappings, klass);
		}
	}
}
