using System.Linq;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.Effects
{
    /// <summary>
    /// Attached CornerRadius: a radius above 0 adds the "Galdetia.RoundCornersEffect" routing
    /// effect, which a platform effect of that name draws; 0 takes it off again.
    /// </summary>
    public static class RoundCornersEffect
    {
        public const string EffectId = "Galdetia.RoundCornersEffect";

        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.CreateAttached("CornerRadius", typeof(int), typeof(RoundCornersEffect), 0, propertyChanged: OnCornerRadiusChanged);

        public static int GetCornerRadius(BindableObject view)
        {
            return (int)view.GetValue(CornerRadiusProperty);
        }

        public static void SetCornerRadius(BindableObject view, int value)
        {
            view.SetValue(CornerRadiusProperty, value);
        }

        private static void OnCornerRadiusChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Only a View has Effects. Any other bindable is left alone.
            if (!(bindable is View view))
            {
                return;
            }

            // At most one of these effects is kept, so raising a positive radius adds no second
            // one.
            var effect = view.Effects.OfType<RoundCornersRoutingEffect>().FirstOrDefault();

            // The default radius is 0, so nothing is added until a positive value is set. A
            // negative radius is treated like 0.
            if ((int)newValue > 0 && effect == null)
            {
                view.Effects.Add(new RoundCornersRoutingEffect());
            }
            else if ((int)newValue <= 0 && effect != null)
            {
                view.Effects.Remove(effect);
            }
        }

        private class RoundCornersRoutingEffect : RoutingEffect
        {
            /// <summary>
            /// The platform side must export an effect under this same ID, or the routing effect
            /// draws nothing.
            /// </summary>
            public RoundCornersRoutingEffect() : base(EffectId)
            {
            }
        }
    }
}
