using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// Keeps the sample configurations in one file per driver series and bus type. The first entry
    /// of a file is the quick configuration.
    /// </summary>
    public class SampleConfigManager
    {
        private readonly string folder;

        /// <param name="folder">The folder that holds the files.</param>
        public SampleConfigManager(string folder)
        {
            this.folder = folder;
        }

        /// <summary>
        /// Reads the stored configurations: the quick one is copied into
        /// <see cref="SampleConfig.QuickConfig"/>, and the others are returned.
        /// </summary>
        public IEnumerable<SampleConfig> GetSampleConfig(int driverSeries, int busType)
        {
            string path = GetPath(driverSeries, busType);
            if (!File.Exists(path))
            {
                return Enumerable.Empty<SampleConfig>();
            }

            List<SampleConfig> configs = JsonSerializer.Deserialize<List<SampleConfig>>(File.ReadAllText(path));
            if (configs.Count == 0)
            {
                return configs;
            }

            SampleConfig quick = configs[0];
            SampleConfig.QuickConfig.Name = quick.Name;
            SampleConfig.QuickConfig.SampleMode = quick.SampleMode;
            SampleConfig.QuickConfig.SampleInteval = quick.SampleInteval;
            SampleConfig.QuickConfig.TriggerSource = quick.TriggerSource;
            SampleConfig.QuickConfig.TriggerCondition = quick.TriggerCondition;
            SampleConfig.QuickConfig.TriggerMode = quick.TriggerMode;
            SampleConfig.QuickConfig.TriggerThreshold = quick.TriggerThreshold;
            SampleConfig.QuickConfig.TriggerPostion = quick.TriggerPostion;
            SampleConfig.QuickConfig.AnalogConfig = quick.AnalogConfig;
            SampleConfig.QuickConfig.DigitalConfig = quick.DigitalConfig;
            return configs.Skip(1);
        }

        /// <summary>
        /// Stores the configurations, the quick one first.
        /// </summary>
        public void Save(IEnumerable<SampleConfig> configs, int driverSeries, int busType)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(GetPath(driverSeries, busType), JsonSerializer.Serialize(configs));
        }

        private string GetPath(int driverSeries, int busType)
        {
            return Path.Combine(folder, string.Format("SampleConfig_{0}_{1}.json", driverSeries, busType));
        }
    }
}
