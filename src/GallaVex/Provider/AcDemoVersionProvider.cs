/*
 * Validates a Mittenmasz value only in demo mode. Init sets the full-version flag, treating null
 * as demo, so it should run before CheckMittenmasz. In full version, or when no value is given,
 * failedInfo stays null.
 */
using GallaVex.Language.Properties;

namespace GallaVex.Provider
{
    public class AcDemoVersionProvider
    {
        private bool _fullVersion;

        public void CheckMittenmasz(double? mittenMasz, out string failedInfo)
        {
            failedInfo = null;

            if (_fullVersion) return;

            if (mittenMasz.HasValue)
            {
                // Both bounds are inclusive: 5 and 55 pass, while 4.9 or 55.1 set the message.
                if (mittenMasz.Value < 5 || mittenMasz.Value > 55)
                {
                    failedInfo = Resources.In_der_DEMO_Version_werden_nur_Mittenmaße_im_Bereich_von_5___55_mm_unterstützt_;
                }
            }
        }

        public void Init(bool? fullVersion)
        {
            _fullVersion = fullVersion ?? false;
        }
        public bool FullVersion => _fullVersion;
    }
}
