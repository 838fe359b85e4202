using System;
using System.Collections.Generic;
using System.Linq;
using CrossCompileSharing.Data;
using telmeVia.UiUtils;

namespace telmeVia.Settings
{
    public static class RuntimeSettings
    {
        private static readonly Dictionary<string, string> _settingValues = new Dictionary<string, string>(); 

        /// <summary>
        /// Инициализация настройки
        /// </summary>
        /// <param name="listSettings">Список настроек</param>
        public static void Init(List<AnalyserSetting> listSettings)
        {
            // Clearing makes Init replace all values rather than merge them.
            _settingValues.Clear();
            foreach (AnalyserSetting setting in listSettings)
            {
                // Получить настройки, являющиеся родительскими для текущей

                List<AnalyserSetting> similarSettings = listSettings.Where(sett => sett.Id == setting.ParentId).ToList();

                // Если родительская настройка ровно одна, значение записывается по ключу parentName_valueName
                if(similarSettings.Count != 1) continue;
                AnalyserSetting valueSetting = similarSettings[0];

                // Both names are lowercased: parent "Mail" with child "Port" gives key
                // "mail_port".
                string key = valueSetting.SettingName.ToLower() + "_" + setting.SettingName.ToLower();
                // Add throws on a duplicate key, such as two same-named children (ignoring case)
                // of one parent.
                _settingValues.Add(key, setting.Value_V);
            }
        }
        /// <summary>
        /// Обновление значения настроек
        /// </summary>
        /// <param name="listSettings">Список settings, принадлежащих настройке </param>
        /// <param name="parentSetting">Параметр</param>
        public static void Update(List<AnalyserSetting> listSettings, AnalyserSetting parentSetting)
        {
            foreach (AnalyserSetting setting in listSettings)
            {
                // Update never adds keys; an unknown key shows a message and the loop continues
                // with the next setting.
                string key = parentSetting.SettingName.ToLower() + "_" + setting.SettingName.ToLower();
                if (_settingValues.ContainsKey(key))
                {
                    _settingValues[key] = setting.Value_V;
                }
                else
                {
                    GlobalInformer.ShowMessage("Невозможно обновить значение настройки, так как настройки с таким именем не существует. Обратитесь, пожалуйста, к разработчику");   
                }
            }
        }
        /// <summary>
        /// Достучаться до нужной настройки. Name - должен быть в формате parentName_valueName
        /// </summary>
        /// <param name="name">parentName_valueName</param>
        /// <returns></returns>
        public static string GetParameters(string name)
        {
            string returnValue;
            // Returns null for an unknown name; lookup is case-sensitive, so pass the lowercased
            // key.
            _settingValues.TryGetValue(name, out returnValue);
            return returnValue;
        }
    }
}
