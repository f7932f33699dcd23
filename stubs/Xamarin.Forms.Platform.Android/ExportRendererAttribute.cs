// Stand-in for Xamarin.Forms.Platform.Android's Xamarin.Forms.ExportRendererAttribute: an assembly names
// the renderer of a Forms view with it; Forms.Init registers each one.
using System;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target)
            : base(handler, target)
        {
        }
    }
}
