/*
 * Converts cell values between .NET and Java objects for the native grid. Image sources become
 * bitmaps, bool, int and DateTime get native forms, and anything else travels as text, with null
 * staying null.
 */
using System;
using Android.Content;
using DevExpress.XamarinForms.DataGrid.Android.NativeBridge;
using Xamarin.Forms;
using DevExpress.XamarinForms.DataGrid.Android.Internal;
using Xamarin.Forms.Internals;

namespace DevExpress.XamarinForms.DataGrid.Android.NativeBridge {
	public class ValueConverter {
		/// <summary>
		/// Base that Java Date milliseconds count from.
		/// </summary>
		static DateTime unixTimeStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
		public static Java.Lang.Object ConvertToNative(object value, Context context) {
			if (value is StreamImageSource)
				return ImageSourceHelper.GetBitmapStreamImageSource((StreamImageSource)value);
			if (value is FileImageSource)
				return ImageSourceHelper.GetBitmapFileImageSource((FileImageSource)value, context);
			if (value is UriImageSource)
				return ImageSourceHelper.GetBitmapUriImageSource((UriImageSource)value, context);
			if (value is bool)
				return (bool)value;
			if (value is int)
				return (int)value;
			if (value is DateTime)
				return DateTimeToNative((DateTime)value);
			return value?.ToString();
		}
		public static Java.Util.Date DateTimeToNative(DateTime date) {
			// ToUniversalTime treats an Unspecified value as local time, so the Date holds the
			// matching UTC instant.
			var ms = (long)date.ToUniversalTime().Subtract(unixTimeStart).TotalMilliseconds;
			return new Java.Util.Date(ms);
		}
		public static DateTime DateTimeFromNative(Java.Util.Date date) {
			// The zone offset at that instant, daylight saving included, is added back to give
			// local wall-clock time; 0 ms in a UTC+2 zone yields 1970-01-01 02:00.
			int offset = Java.Util.TimeZone.Default.GetOffset(date.Time);
			var dt = unixTimeStart.Add(TimeSpan.FromMilliseconds(date.Time + offset));
			return dt;
		}
		public static object ConvertFromNative(Java.Lang.Object value, Type columnType) {
			if (value is Java.Util.Date 
				)
				return DateTimeFromNative((Java.Util.Date)value);
			string textValue = value.ToString();
			try {
				// If conversion fails, the raw text is returned: "12" becomes 12 for an int
				// column, but "abc" stays "abc".
				return Convert.ChangeType(textValue, columnType);
			}
			catch {
				return textValue;
			}
		}
	}
}
