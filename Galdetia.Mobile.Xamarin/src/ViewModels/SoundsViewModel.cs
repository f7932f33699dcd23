/*
 * Exposes one command per sound, so each sound can be played from the view. Each command passes a
 * fixed index to PlaySound, which maps that index to a single Sounds call.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Galdetia.Mobile.Xamarin.ViewModels.Base;

namespace Galdetia.Mobile.Xamarin.ViewModels
{
    public class SoundsViewModel : ViewModelBase
    {
        public SoundsViewModel()
            :base(false)
        {
            Title = "Sounds";
        }

        public ICommand AlertCommand => new Command(() =>
        {
            PlaySound(0);
        });

        public ICommand ErrorCommand => new Command(() =>
        {
            PlaySound(1);
        });

        public ICommand WarningCommand => new Command(() =>
        {
            PlaySound(2);
        });

        public ICommand ConfirmedCommand => new Command(() =>
        {
            PlaySound(3);
        });

        public ICommand FoundCommand => new Command(() =>
        {
            PlaySound(4);
        });

        public ICommand RemovedCommand => new Command(() =>
        {
            PlaySound(5);
        });

        public ICommand TrackedCommand => new Command(() =>
        {
            PlaySound(6);
        });

        /// <summary>
        /// Indexes map as Alert 0, Error 1, Warning 2, Confirmed 3, Found 4, Removed 5, TrackedItem
        /// 6; any other index plays nothing. Adding a sound needs both a new command and a new case
        /// with a matching index.
        /// </summary>
        private void PlaySound(int index)
        {
            switch (index)
            {
                case 0:
                    Sounds.Alert();
                    break;
                case 1:
                    Sounds.Error();
                    break;
                case 2:
                    Sounds.Warning();
                    break;
                case 3:
                    Sounds.Confirmed();
                    break;
                case 4:
                    Sounds.Found();
                    break;
                case 5:
                    Sounds.Removed();
                    break;
                case 6:
                    Sounds.TrackedItem();
                    break;
            }
        }
    }
}
