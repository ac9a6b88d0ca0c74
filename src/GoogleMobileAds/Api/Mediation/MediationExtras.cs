/*
 * Base for mediation settings: subclasses give a builder class name for each platform, and Extras
 * holds string key-value pairs that the constructor creates empty.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Api.Mediation
{
    public abstract class MediationExtras
    {
        public abstract string AndroidMediationExtraBuilderClassName { get; }

        public abstract string IOSMediationExtraBuilderClassName { get; }

        public Dictionary<string, string> Extras { get; protected set; }

        public MediationExtras()
        {
            this.Extras = new Dictionary<string, string>();
        }
    }
}
