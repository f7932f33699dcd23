using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.CustomControls
{
    /// <summary>
    /// An entry that selects all its text when it gets the focus, so typing replaces it.
    /// </summary>
    public class SelectAllEntry : Entry
    {
        public SelectAllEntry()
        {
            Focused += (sender, e) =>
            {
                CursorPosition = 0;
                SelectionLength = Text?.Length ?? 0;
            };
        }
    }
}
