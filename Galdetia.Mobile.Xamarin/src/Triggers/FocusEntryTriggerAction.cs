using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin
{
    /// <summary>
    /// Gives the element the focus (Focused true) or takes it away (Focused false) when the
    /// trigger fires.
    /// </summary>
    public class FocusEntryTriggerAction : TriggerAction<VisualElement>
    {
        public bool Focused { get; set; }

        protected override void Invoke(VisualElement element)
        {
            if (Focused)
            {
                element.Focus();
            }
            else
            {
                element.Unfocus();
            }
        }
    }
}
