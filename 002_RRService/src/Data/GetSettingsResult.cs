/*
 * Bundles one parent AnalyserSetting with a list of AnalyserSetting items into a single result
 * object. Both properties are plain mutable fields with no checks, so either may be null.
 */
using System.Collections.Generic;

namespace CrossCompileSharing.Data
{
    public class GetSettingsResult
    {
        private AnalyserSetting _parentSetting;
        private List<AnalyserSetting> _settings;

        public AnalyserSetting ParentSetting
        {
            get { return _parentSetting; }
            set { _parentSetting = value; }
        }

        public List<AnalyserSetting> Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }
    }
}
