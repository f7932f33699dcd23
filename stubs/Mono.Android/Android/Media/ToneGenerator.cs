// Stand-in for Mono.Android's Android.Media.ToneGenerator: plays a tone on an audio stream. There is no
// speaker here: each tone started is raised as ToneStarted, which a host that plays the device shows.
using System;
using Android.Runtime;

namespace Android.Media
{
    [Register("android/media/ToneGenerator", DoNotGenerateAcw = true)]
    public class ToneGenerator : Java.Lang.Object
    {
        /// <summary>
        /// With no speaker, the stream and volume are not kept.
        /// </summary>
        public ToneGenerator(Stream streamType, int volume)
        {
        }

        public static event EventHandler<Tone> ToneStarted;

        public virtual bool StartTone(Tone toneType, int durationMs)
        {
            ToneStarted?.Invoke(this, toneType);
            return true;
        }
    }

    public enum Stream
    {
        Notification
    }

    public enum Tone
    {
        PropBeep,
        PropAck,
        PropNack,
        PropPrompt,
        PropBeep2,
        SupError,
        CdmaAlertCallGuard
    }
}
