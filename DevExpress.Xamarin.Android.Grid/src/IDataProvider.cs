/*
 * Declares the Java data-provider interface that the edit form receives. It offers a row count,
 * values and display text keyed by a string and an int, group-row checks and info, total
 * summaries, cell error text, and a cell-value setter that returns a string. Each Register
 * attribute gives the Java method name, its JNI signature, and the invoker type and assembly where
 * the callback connector is looked up.
 */
using Android.Runtime;
using System;
using Java.Lang;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {
	[Register("com/devexpress/dxgrid/providers/DataProvider", "", "DevExpress.XamarinAndroid.Grid.IDataProviderInvoker")]
	public interface IDataProvider : IJavaObject {
		int RowCount {
			[Register("getRowCount", "()I", "GetGetRowCountHandler:DevExpress.XamarinAndroid.Grid.IDataProviderInvoker, DevExpress.Xamarin.Android.Grid")]
			get;
		}
		[Register("getCellErrorText", "(Ljava/lang/String;I)Ljava/lang/String;", "GetGetCellErrorText_Ljava_lang_String_IHandler:DevExpress.XamarinAndroid.Grid.IDataProviderInvoker, DevExpress.Xamarin.Android.Grid")]
		string GetCellErrorText(string p0, int p1);
		/// <summary>
		/// Both GetDisplayText overloads map to the same Java name and are told apart only by their
		/// JNI signatures.
		/// </summary>
		[Register("getDisplayText", "(Ljava/lang/Object;Ljava/lang/String;I)Ljava/lang/String;", "GetGetDisplayText_Ljava_lang_Object_Ljava_lang_String_IHandler:DevExpress.XamarinAndroid.Grid.IDataProviderInvoker, DevExpress.Xamarin.Android.Grid")]
		string GetDisplayText(Java.Lang.Object p0, string p1, int p2);
		[Register("getDisplayText", "(Ljava/lang/String;I)Ljava/lang/String;", "GetGetDisplayText_Ljava_lang_String_IHandler:DevExpress.XamarinAndroid.Grid.IDataProviderInvoker, DevExpress.Xamarin.Android.Grid")]
		string GetDisplayText(string p0, int p1);
		[Register("getGroupInfo", "(I)Lcom/devexpress/dxgrid/models/GroupInfo;", "GetGetGroupInfo_IHandler:DevExpress.XamarinAndroid.Grid.IDataProviderInvoker, DevExpress.Xamarin.Android.Grid")]
		GroupInfo GetGroupInfo(int p0);
		[Register("getTotalSummary", "(I)Ljava/lang/String;", "GetGetTotalSummary_IHandler:DevExpress.XamarinAndroid.Grid.IDataProviderInvoker, DevExpress.Xamarin.Android.Grid")]
		string GetTotalSummary(int p0);
		/// <summary>
		/// The value comes back as a Java object, so callers must convert it to any managed type
		/// themselves.
		/// </summary>
		[Register("getValue", "(Ljava/lang/String;I)Ljava/lang/Object;", "GetGetValue_Ljava_lang_String_IHandler:DevExpress.XamarinAndroid.Grid.IDataProviderInvoker, DevExpress.Xamarin.Android.Grid")]
		Java.Lang.Object GetValue(string p0, int p1);
		[Register("isGroupRow", "(I)Z", "GetIsGroupRow_IHandler:DevExpress.XamarinAndroid.Grid.IDataProviderInvoker, DevExpress.Xamarin.Android.Grid")]
		bool IsGroupRow(int p0);
		/// <summary>
		/// Unlike a plain setter, this returns a string from Java.
		/// </summary>
		[Register("setCellValue", "(Ljava/lang/String;ILjava/lang/Object;)Ljava/lang/String;", "GetSetCellValue_Ljava_lang_String_ILjava_lang_Object_Handler:DevExpress.XamarinAndroid.Grid.IDataProviderInvoker, DevExpress.Xamarin.Android.Grid")]
		string SetCellValue(string p0, int p1, Java.Lang.Object p2);
	}
}
