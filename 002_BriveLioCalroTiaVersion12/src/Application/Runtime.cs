/*
 * Mutable timing state, shared through Values.RunTimeVars: when silence and modulation began, the
 * first modulation hit, a silence period, and a 30-minute duration tied to running without a
 * license.
 */
using System;

namespace BriveLio.CalroTia.Version1_2.Application
{
    public class Runtime
    {
        #region Internal

        private TimeSpan _WithoutLicensingDurationDetection = new TimeSpan(0, 30, 0);

        /// <summary>
        /// Both times start one tick past DateTime.MinValue, and the period starts at one tick
        /// rather than zero.
        /// </summary>
        private DateTime _SilenceSince = new DateTime(1);
        private DateTime _ModulationSince = new DateTime(1);

        private TimeSpan _SilencePeriod = new TimeSpan(1);


        public DateTime SilenceSince { get => _SilenceSince; set => _SilenceSince = value; }
        public DateTime ModulationSince { get => _ModulationSince; set => _ModulationSince = value; }
        public DateTime ModulationFirstHit { get; set; }
        public TimeSpan SilencePeriod { get => _SilencePeriod; set => _SilencePeriod = value; }

        public TimeSpan WithoutLicensingDurationDetection { get => _WithoutLicensingDurationDetection; set => _WithoutLicensingDurationDetection = value; }

        #endregion

    }
}
