using Android.Media;
using Galdetia.Mobile.Xamarin.CrossPlatform;
using Galdetia.Mobile.Xamarin.Droid.Services;

[assembly: global::Xamarin.Forms.Dependency(typeof(SoundService))]

namespace Galdetia.Mobile.Xamarin.Droid.Services
{
    /// <summary>
    /// Each sound is a short tone of its own on the notification stream.
    /// </summary>
    public class SoundService : ISoundService
    {
        /// <summary>
        /// Every sound lasts this many milliseconds.
        /// </summary>
        private const int DurationMs = 150;

        /// <summary>
        /// One generator at volume 100, the top of its 0 to 100 range, plays every sound on the
        /// notification stream, so the device's notification volume still applies.
        /// </summary>
        private readonly ToneGenerator _toneGenerator = new ToneGenerator(Stream.Notification, 100);

        public void Alert()
        {
            _toneGenerator.StartTone(Tone.PropNack, DurationMs);
        }

        public void Error()
        {
            _toneGenerator.StartTone(Tone.SupError, DurationMs);
        }

        public void Warning()
        {
            _toneGenerator.StartTone(Tone.PropPrompt, DurationMs);
        }

        public void Confirmed()
        {
            _toneGenerator.StartTone(Tone.PropAck, DurationMs);
        }

        public void Found()
        {
            _toneGenerator.StartTone(Tone.PropBeep, DurationMs);
        }

        public void Removed()
        {
            _toneGenerator.StartTone(Tone.PropBeep2, DurationMs);
        }

        public void TrackedItem()
        {
            // A CDMA tone is used here, so a tracked item sounds unlike the other beeps.
            _toneGenerator.StartTone(Tone.CdmaAlertCallGuard, DurationMs);
        }
    }
}
