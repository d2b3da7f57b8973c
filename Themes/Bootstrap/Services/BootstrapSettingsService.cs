/*
 * Keeps the theme's features, variables and settings by merging descriptors and defaults supplied
 * in code with override records held in three repositories. The constructor collects defaults and
 * descriptors from the injected providers and works out the required features. It then loads the
 * stored records for the described names into in-memory maps. Reads check the stored override
 * first and then the default. Writes store an override only when the value differs from the
 * default and delete it otherwise, keeping repository and map in step. Export writes every
 * effective value as XML, and Import replays such a document through the same setters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Bootstrap.Models;
using Orchard.Data;

namespace Bootstrap.Services {
    public class BootstrapSettingsService : IBootstrapSettingsService {
        /// <summary>
        /// Descriptor maps keyed by name, filled once in the constructor from the describing
        /// providers; the Features, Variables, Settings, Available and Restore methods enumerate
        /// these, so only described names appear in their output.
        /// </summary>
        private readonly IDictionary<string, FeatureDescriptor> _availableFeatures;
        private readonly IDictionary<string, VariableDescriptor> _availableVariables;
        private readonly IDictionary<string, SettingDescriptor> _availableSettings;
        /// <summary>
        /// Holds a name only when its default is flagged IsRequired and some available feature also
        /// lists it in RequiredFeatures. The outer query is deferred and re-run on every IsEnabled
        /// call. A name listed by two features appears twice.
        /// </summary>
        private readonly IEnumerable<string> _required;
        /// <summary>
        /// Default maps keyed by name; a name with no entry here has no default, so reads fall back
        /// to false, 0 or null and writes always keep an override.
        /// </summary>
        private readonly IDictionary<string, FeatureDefaultDescriptor> _featureDefaults;
        private readonly IDictionary<string, VariableDefaultDescriptor> _variableDefaults;
        private readonly IDictionary<string, SettingDefaultDescriptor> _settingDefaults;
        /// <summary>
        /// Override records keyed by name, filled only in the constructor and afterwards changed
        /// only by this class's Set and Restore methods, which update repository and map together.
        /// </summary>
        private readonly IDictionary<string, BootstrapFeatureRecord> _featureSettings;
        private readonly IDictionary<string, BootstrapVariableRecord> _variableSettings;
        private readonly IDictionary<string, BootstrapSettingRecord> _settings;
        private readonly IRepository<BootstrapFeatureRecord> _featureRepository;
        private readonly IRepository<BootstrapVariableRecord> _variableRepository;
        private readonly IRepository<BootstrapSettingRecord> _settingRepository;

        /// <summary>
        /// Order matters here: defaults and descriptors must exist before records are fetched,
        /// because the fetch is filtered by descriptor names.
        /// </summary>
        public BootstrapSettingsService(
            IRepository<BootstrapFeatureRecord> featureRepository,
            IRepository<BootstrapVariableRecord> variableRepository,
            IRepository<BootstrapSettingRecord> settingRepository,
            IEnumerable<IBootstrapFeature> availableFeatures,
            IEnumerable<IBootstrapVariable> availableVariables,
            IEnumerable<IBootstrapSetting> availableSettings,
            IEnumerable<IBootstrapDefaults> availableDefaults) {

            _featureRepository = featureRepository;
            _variableRepository = variableRepository;
            _settingRepository = settingRepository;
                        
            //
            // Collate default settings
            //
            var defaults = new BootstrapDefaultSettingsContext();
            // Providers run in ascending Priority against one shared context, so a provider with a
            // higher Priority defines its values after those with a lower one.
            availableDefaults.OrderBy(x => x.Priority).ToList().ForEach(x => x.Define(defaults));

            // Each context entry pairs a name with a function that fills in a fresh descriptor
            // already named after the key; the descriptor it returns becomes that name's default.
            _featureDefaults = defaults.FeatureState.ToDictionary(x => x.Key, x => x.Value(new FeatureDefaultDescriptor { Name = x.Key }));
            _variableDefaults = defaults.VariableValues.ToDictionary(x => x.Key, x => x.Value(new VariableDefaultDescriptor { Name = x.Key }));
            _settingDefaults = defaults.SettingValues.ToDictionary(x => x.Key, x => x.Value(new SettingDefaultDescriptor { Name = x.Key }));

            //
            // Configure descriptors
            //
            var features = new FeatureDescriptionContext();
            // Feature descriptors are gathered the same way, but providers here are applied in the
            // order they were injected, not sorted.
            availableFeatures.ToList().ForEach(x => x.Describe(features));
            _availableFeatures = features.Features.ToDictionary(x => x.Key, x => x.Value(new FeatureDescriptor{Name = x.Key}));

            var variables = new VariableDescriptionContext();
            availableVariables.ToList().ForEach(x => x.Describe(variables));
            _availableVariables = variables.Variables.ToDictionary(x => x.Key, x => x.Value(new VariableDescriptor { Name = x.Key }));

            var settings = new SettingDescriptionContext();
            availableSettings.ToList().ForEach(x => x.Describe(settings));
            _availableSettings = settings.Settings.ToDictionary(x => x.Key, x => x.Value(new SettingDescriptor { Name = x.Key }));

            //
            // Gather all required features listed by all available features
            //
            _required = _featureDefaults.Where(x => x.Value.IsRequired)
                .Select(x => x.Key)
                .Join(_availableFeatures.SelectMany(x => x.Value.RequiredFeatures)
                    .ToArray(),
                x => x,
                y => y,
                (x, y) => x
                );

            //
            // Collate all data sources against each descriptor
            // Start by pulling feature records of interest
            //
            var featureNames = _availableFeatures.Keys;
            // Only records whose names a provider describes are loaded; other rows stay in the
            // repository but are ignored. ToDictionary throws if two loaded records share a name.
            _featureSettings = featureRepository.Fetch(x => featureNames.Contains(x.Name))
                .ToDictionary(x => x.Name, x => x);

            var varNames = _availableVariables.Keys;
            _variableSettings = variableRepository.Fetch(x => varNames.Contains(x.Name))
                .ToDictionary(x => x.Name, x => x);

            var settingNames = _availableSettings.Keys;
            _settings = settingRepository.Fetch(x => settingNames.Contains(x.Name))
                .ToDictionary(x => x.Name, x => x);

        }

        /// <summary>
        /// Return list of all available features
        /// </summary>
        public IEnumerable<FeatureDescriptor> Features() {
            return _availableFeatures.Select(x => x.Value);
        }

        /// <summary>
        /// Return list of all available variables
        /// </summary>
        public IEnumerable<VariableDescriptor> Variables() {
            return _availableVariables.Select(x => x.Value);
        }

        /// <summary>
        /// Return list of all available settings
        /// </summary>
        public IEnumerable<SettingDescriptor> Settings() {
            return _availableSettings.Select(x => x.Value);
        }

        //
        // Faceted update methods
        // 

        /// <summary>
        /// Return the enabled/disabled state of a feature
        /// </summary>
        public bool IsEnabled(string name) {
            // A stored override beats the default, and required names are enabled regardless.
            // Example: default IsEnabled true and override Enabled false gives false, unless the
            // name is in the required set, which gives true. With no override and no default the
            // result is false.
            return (_featureSettings.ContainsKey(name) ? _featureSettings[name].Enabled : _featureDefaults.ContainsKey(name) && _featureDefaults[name].IsEnabled)
                || _required.Contains(name);
        }

        /// <summary>
        /// Register the enabled/disabled state of a feature
        /// </summary>
        public bool SetFeature(string name, bool enabled) {
            // Example: default IsEnabled false and enabled false deletes any override and creates
            // nothing. A feature with no default always gets a record, even for false. The method
            // returns true on every path.
            if (_featureDefaults.ContainsKey(name) && enabled == _featureDefaults[name].IsEnabled) {
                // When setting back to default state, the override is deleted as to render
                // it irrelevant.  This way, if the default is changed, it will apply.
                if (_featureSettings.ContainsKey(name)) {
                    _featureRepository.Delete(_featureSettings[name]);
                    _featureSettings.Remove(name);
                }
                return true;
            }

            BootstrapFeatureRecord record;
            // Existing records are changed in place and updated; new ones are created first and
            // then added to the map so later reads see them.
            if (_featureSettings.ContainsKey(name)) {
                record = _featureSettings[name];
                record.Enabled = enabled;
                _featureRepository.Update(record);
            } else {
                record = new BootstrapFeatureRecord { Name = name, Enabled = enabled };
                _featureRepository.Create(record);
                _featureSettings.Add(name, record);
            }
            return true;
        }

        /// <summary>
        /// Return the render position of a feature
        /// </summary>
        public int GetPosition(string name) {
            // Position comes only from defaults; features without a default render at 0.
            return _featureDefaults.ContainsKey(name) ? _featureDefaults[name].RenderPosition : 0;
        }

        /// <summary>
        /// Return the value of a user variable
        /// </summary>
        public string GetValue(string name) {
            // Returns null when neither an override nor a default exists.
            return _variableSettings.ContainsKey(name) ? _variableSettings[name].Value : _variableDefaults.ContainsKey(name) ? _variableDefaults[name].Value : null;
        }

        /// <summary>
        /// Update the value of a user variable
        /// </summary>
        public bool SetValue(string name, string value) {
            // An empty string counts as a reset only when a default exists. For a variable with no
            // default, "" is stored as an override, and GetValue then returns "" rather than null.
            if (_variableDefaults.ContainsKey(name) && (value == _variableDefaults[name].Value || value == "")) {
                // When setting back to default state, the override is deleted as to render
                // it irrelevant.  This way, if the default is changed, it will apply.
                if (_variableSettings.ContainsKey(name)) {
                    _variableRepository.Delete(_variableSettings[name]);
                    _variableSettings.Remove(name);
                }
                return true;
            }

            BootstrapVariableRecord record;
            if (_variableSettings.ContainsKey(name)) {
                record = _variableSettings[name];
                record.Value = value;
                _variableRepository.Update(record);
            } else {
                record = new BootstrapVariableRecord { Name = name, Value = value };
                _variableRepository.Create(record);
                _variableSettings.Add(name, record);
            }
            return true;
        }

        /// <summary>
        /// Return the value of a setting
        /// </summary>
        public string GetSetting(string name) {
            return _settings.ContainsKey(name) ? _settings[name].Value : _settingDefaults.ContainsKey(name) ? _settingDefaults[name].Value : null;
        }

        /// <summary>
        /// Update the value of a setting
        /// </summary>
        public bool SetSetting(string name, string value) {
            // Same reset rule as SetValue: matching the default or passing "" removes the
            // override, but only for names that have a default.
            if (_settingDefaults.ContainsKey(name) && (value == _settingDefaults[name].Value || value == "")) {
                // When setting back to default state, the override is deleted as to render
                // it irrelevant.  This way, if the default is changed, it will apply.
                if (_settings.ContainsKey(name)) {
                    _settingRepository.Delete(_settings[name]);
                    _settings.Remove(name);
                }
                return true;
            }

            BootstrapSettingRecord record;
            if (_settings.ContainsKey(name)) {
                record = _settings[name];
                record.Value = value;
                _settingRepository.Update(record);
            } else {
                record = new BootstrapSettingRecord { Name = name, Value = value };
                _settingRepository.Create(record);
                _settings.Add(name, record);
            }
            return true;
        }

        public IEnumerable<FeatureDescriptor> EnabledFeatures() {
            // Goes through IsEnabled, so required features are listed even when an override
            // disables them.
            return _availableFeatures.Where(x => IsEnabled(x.Key)).Select(x => x.Value);
        }

        /// <summary>
        /// Sorts by section priority and then display priority, both descending, then maps each
        /// name to its effective value and drops those whose value is null. Every variable
        /// descriptor needs a non-null Section, or the sort throws.
        /// </summary>
        public IDictionary<string, string> AvailableVariables() {
            return
                _availableVariables
                    .OrderByDescending(x => x.Value.Section.Priority)
                    .ThenByDescending(x => x.Value.DisplayPriority)
                    .ToDictionary(x => x.Key, x => GetValue(x.Key))
                    .Where(x => x.Value != null)
                .ToDictionary(x => x.Key, x => x.Value);
        }

        /// <summary>
        /// Mirrors AvailableVariables using Category; every setting descriptor needs a non-null
        /// Category.
        /// </summary>
        public IDictionary<string, string> AvailableSettings() {
            return
                _availableSettings
                    .OrderByDescending(x => x.Value.Category.Priority)
                    .ThenByDescending(x => x.Value.DisplayPriority)
                    .ToDictionary(x => x.Key, x => GetSetting(x.Key))
                    .Where(x => x.Value != null)
                .ToDictionary(x => x.Key, x => x.Value);
        }

        public bool RestoreFeatureDefaults() {
            // Only overrides for names that also have a default are deleted; a feature without a
            // default keeps its override. Removal touches the override map, not the descriptor map
            // being enumerated.
            foreach (var feature in _availableFeatures.Where(feature => _featureDefaults.ContainsKey(feature.Key) &&
                _featureSettings.ContainsKey(feature.Key))) {
                _featureRepository.Delete(_featureSettings[feature.Key]);
                _featureSettings.Remove(feature.Key);
            }
            return true;
        }

        public bool RestoreVariableDefaults() {
            // Same rule as RestoreFeatureDefaults, applied to variable overrides.
            foreach (var variable in _availableVariables.Where(variable => _variableDefaults.ContainsKey(variable.Key) &&
                _variableSettings.ContainsKey(variable.Key))) {
                _variableRepository.Delete(_variableSettings[variable.Key]);
                _variableSettings.Remove(variable.Key);
            }
            return true;
        }

        public bool RestoreSettingDefaults() {
            // Same rule as RestoreFeatureDefaults, applied to setting overrides.
            foreach (var setting in _availableSettings.Where(setting => _settingDefaults.ContainsKey(setting.Key) &&
                _settings.ContainsKey(setting.Key))) {
                _settingRepository.Delete(_settings[setting.Key]);
                _settings.Remove(setting.Key);
            }
            return true;
        }

        /// <summary>
        /// The root holds three sections in a fixed order: settings, features, variables. Each
        /// entry carries the effective value (override or default), not just stored overrides; an
        /// entry with no value has no value attribute, which Import skips.
        /// </summary>
        public XDocument Export() {
            var document = XDocument.Parse("<bootstrap/>");

            // export settings
            var settingsElt = new XElement("settings");
            foreach (var setting in Settings()) {
                // A null effective value leaves the element without a value attribute, so Import
                // skips it and that name's state is left untouched.
                var value = GetSetting(setting.Name);
                settingsElt.Add(new XElement("setting",
                    new XAttribute("name", setting.Name),
                    value == null ? null : new XAttribute("value", value)));
            }
            if (document.Root != null) {
                document.Root.Add(settingsElt);
            }

            // export features
            var featuresElt = new XElement("features");
            foreach (var feature in Features()) {
                // The enabled attribute is always written from IsEnabled, so required features
                // export as True. bool.ToString writes "True" or "False", which bool.Parse in
                // Import accepts.
                var enabled = IsEnabled(feature.Name);
                featuresElt.Add(new XElement("feature",
                    new XAttribute("name", feature.Name),
                    new XAttribute("enabled", enabled.ToString(CultureInfo.InvariantCulture))));
            }
            if (document.Root != null) {
                document.Root.Add(featuresElt);
            }

            // export variables
            var variablesElt = new XElement("variables");
            foreach (var variable in Variables()) {
                var value = GetValue(variable.Name);

                variablesElt.Add(new XElement("variable",
                    new XAttribute("name", variable.Name),
                    value == null ? null : new XAttribute("value", value)));
            }
            if (document.Root != null) {
                document.Root.Add(variablesElt);
            }

            return document;
        }

        /// <summary>
        /// Descendants matches elements by name at any depth, not only under their own section.
        /// Sections are applied in the order settings, features, variables, each write going
        /// straight to its repository, so an exception partway leaves earlier writes in place.
        /// </summary>
        public bool Import(XDocument source) {

            // bootstrap/settings/setting/@name
            foreach (var element in source.Descendants("setting")) {
                var nameAttr = element.Attribute("name");
                if (nameAttr == null) continue;
                var name = nameAttr.Value;

                var valueAttr = element.Attribute("value");
                if (valueAttr == null) continue;
                var value = valueAttr.Value;

                // Passing through SetSetting means an imported value equal to the default removes
                // the override rather than storing a copy.
                SetSetting(name, value);
            }

            // bootstrap/features/feature/@name
            // bootstrap/features/feature/@enabled
            foreach (var element in source.Descendants("feature")) {
                var nameAttr = element.Attribute("name");
                if (nameAttr == null)
                    continue;
                var name = nameAttr.Value;

                var enabledAttr = element.Attribute("enabled");
                if (enabledAttr == null)
                    continue;
                var enabled = enabledAttr.Value;

                // bool.Parse accepts "true" or "false" in any case and throws FormatException on
                // anything else, which stops the import at this element.
                SetFeature(name, bool.Parse(enabled));
            }

            // bootstrap/variables/variable/@name
            foreach (var element in source.Descendants("variable")) {
                var nameAttr = element.Attribute("name");
                if (nameAttr == null)
                    continue;
                var name = nameAttr.Value;
                
                var valueAttr = element.Attribute("value");
                if (valueAttr == null)
                    continue;
                var value = valueAttr.Value;

                // Setters do not check names against descriptors, so undescribed names are still
                // written. The constructor never loads them, so they have no effect on a new
                // instance.
                SetValue(name, value);
            }

            return true;
        }

    }
}
