/*
 * Serves the theme's admin pages for editing settings, feature switches and variables, and for
 * importing and exporting them as XML. Each GET action reads descriptors from the settings
 * service, drops any whose group priority or display priority is zero, and groups current values
 * by category or section name for the view. Each POST action rebuilds the same filtered set keyed
 * by name, compares every posted form field with the stored value, and writes only those that
 * differ. It then calls BuildToFile once so the built output reflects the new values, and
 * redirects back to the GET page with a notice.
 */
namespace Bootstrap.Controllers
{
    using Bootstrap.Services;
    using Orchard;
    using Orchard.UI.Admin;
    using Orchard.UI.Notify;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;
    using System.Xml;
    using System.Xml.Linq;
    using System.IO;
    using System;
    using Orchard.Localization;

    /// <summary>
    /// Holds the three grouped lookups side by side, each keyed by a group name.
    /// </summary>
    public class BootstrapConfigureViewModel
    {
        public ILookup<string, FeatureViewModel> Features { get; set; }
        public ILookup<string, VariableValueViewModel> Variables { get; set; }
        public ILookup<string, SettingValueViewModel> Settings { get; set; }
    }

    [Admin]
    public class AdminController : Controller
    {
        private readonly IOrchardServices _services;
        private readonly IBootstrapSettingsService _settings;
        private readonly IBootstrapBuildService _builder;

        public AdminController(IOrchardServices services, IBootstrapSettingsService settings, IBootstrapBuildService builder)
        {
            _services = services;
            _settings = settings;
            _builder = builder;

            // Starts with a pass-through localizer so T(...) calls work even if nothing assigns
            // the public property later.
            T = NullLocalizer.Instance;
        }

        public Localizer T { get; set; }

        public ActionResult Settings()
        {
            // Groups come out highest category priority first, items within a group by ascending
            // display priority: categories 5 and 3 list 5's settings first, and a setting with
            // display priority 1 comes before one with 2.
            var gm = _settings.Settings().Where(x => x.Category.Priority != 0 && x.DisplayPriority != 0)
                .OrderByDescending(x => x.Category.Priority)
                .ThenBy(x => x.DisplayPriority)
                .ToLookup(k => k.Category.Name, v => new SettingValueViewModel
                {
                    Name = v.Name,
                    DisplayName = v.DisplayName,
                    Value = _settings.GetSetting(v.Name),
                    IsSwitch = v.IsSwitch,
                    HasChoices = v.HasChoices,
                    Choices = v.Choices
                });

            return View(gm);
        }

        [HttpPost, ActionName("Settings")]
        public ActionResult PostSettings()
        {
            // Uses the same zero-priority filter as the GET page, so settings the page never
            // showed are never overwritten; a duplicate name makes ToDictionary throw.
            var descriptors = _settings.Settings().Where(x => x.Category.Priority != 0 && x.DisplayPriority != 0)
                .ToDictionary(k => k.Name, v => new SettingValueViewModel
                {
                    Name = v.Name,
                    DisplayName = v.DisplayName,
                    Value = _settings.GetSetting(v.Name),
                    IsSwitch = v.IsSwitch,
                    HasChoices = v.HasChoices,
                    Choices = v.Choices
                });

            foreach (var kv in descriptors)
            {
                var inputValue = Request.Form[kv.Key];

                if(kv.Value.IsSwitch)
                {
                    // A switch field can post several comma-joined values, and only the first
                    // counts: "true,false" becomes "true".
                    inputValue = inputValue.Split(',')[0];
                }
                else if(kv.Value.HasChoices)
                {
                    // A value outside the allowed choices falls back to the stored value, so the
                    // comparison below sees no change and nothing is written.
                    if(!kv.Value.Choices.Contains(inputValue)) inputValue = kv.Value.Value;
                }

                // Writing only differing values leaves untouched settings alone.
                if (kv.Value.Value != inputValue) _settings.SetSetting(kv.Key, inputValue);
            }

            // Runs after all writes so one build sees every change.
            _builder.BuildToFile();

            _services.Notifier.Add(NotifyType.Information, T("Settings Saved"));
            return RedirectToAction("Settings");
        }

        public ActionResult Features()
        {
            // Unlike Settings, items within a category run from highest display priority down.
            var gm = _settings.Features().Where(x => x.Category.Priority != 0 && x.DisplayPriority != 0)
                .OrderByDescending(x => x.Category.Priority)
                .ThenByDescending(x => x.DisplayPriority)
                .ToLookup(k => k.Category.Name, v => new FeatureViewModel
                {
                    DisplayName = v.DisplayName,
                    Name = v.Name,
                    Enabled = _settings.IsEnabled(v.Name)

                });
            return View(gm);
        }

        [HttpPost, ActionName("Features")]
        public ActionResult PostFeatures()
        {
            var descriptors = _settings.Features().Where(x => x.Category.Priority != 0 && x.DisplayPriority != 0)
                .ToDictionary(k => k.Name, v => new FeatureViewModel
                                                {
                                                    DisplayName = v.DisplayName,
                                                    Name = v.Name,
                                                    Enabled = _settings.IsEnabled(v.Name)

                });

            foreach(var kv in descriptors)
            {
                var inputValue = false;
                // A missing field becomes "" and fails to parse, so that feature is skipped and
                // keeps its state rather than being switched off.
                if(!bool.TryParse((Request.Form[kv.Key] ?? "").Split(',')[0], out inputValue)) continue;

                if (kv.Value.Enabled != inputValue) _settings.SetFeature(kv.Key, inputValue);
            }

            _builder.BuildToFile();

            _services.Notifier.Add(NotifyType.Information, T("Settings Saved"));
            return RedirectToAction("Features");
        }

        public ActionResult Variables()
        {
            // Sorted by category priority, then section priority, then display priority, all
            // descending, but grouped by section name only.
            var gm = _settings.Variables().Where(x => x.Section.Priority != 0 && x.DisplayPriority != 0)
                .OrderByDescending(x => x.Section.Category.Priority)
                .ThenByDescending(x => x.Section.Priority)
                .ThenByDescending(x => x.DisplayPriority)
                .ToLookup(k => k.Section.Name, v => new VariableValueViewModel
                                                     {
                                                        Name = v.Name,
                                                        Value = _settings.GetValue(v.Name)
                                                     });
            return View(gm);
        }

        [HttpPost, ActionName("Variables")]
        public ActionResult PostVariables()
        {
            var descriptors = _settings.Variables().Where(x => x.Section.Priority != 0 && x.DisplayPriority != 0)
                .ToDictionary(k => k.Name, v => new VariableValueViewModel
                {
                    Name = v.Name,
                    Value = _settings.GetValue(v.Name)
                });

            foreach (var kv in descriptors)
            {
                // A field absent from the form yields null, which is passed to SetValue whenever
                // the stored value is not null.
                var inputValue = Request.Form[kv.Key];
                if (kv.Value.Value != inputValue) _settings.SetValue(kv.Key, inputValue);
            }

            _builder.BuildToFile();

            _services.Notifier.Add(NotifyType.Information, T("Settings Saved"));
            return RedirectToAction("Variables");
        }

        public ActionResult Import()
        {
            return View();
        }

        [HttpPost, ActionName("Import")]
        public ActionResult PostImport(HttpPostedFileBase source)
        {
            // A form posted without a file binds no source: nothing is imported.
            if (source == null)
            {
                _services.Notifier.Add(NotifyType.Error, T("Choose a file to import."));
                return RedirectToAction("Import");
            }

            // DTDs in the upload are skipped and, with no resolver, no external resources are
            // fetched while parsing.
            var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            XDocument doc;
            using (var reader = XmlReader.Create(source.InputStream, readerSettings))
            {
                doc = XDocument.Load(reader);
            }
            // The parsed document is handed over whole.
            _settings.Import(doc);

            _services.Notifier.Add(NotifyType.Information, T("Import Complete."));
            return RedirectToAction("Import");
        }

        public ActionResult Export()
        {
            var ms = new MemoryStream();

            var doc = _settings.Export();
            doc.Save(ms);
            // Rewinds after Save so the response is read from the start; otherwise the file would
            // be empty.
            ms.Position = 0;

            // The stream result writes the stream to the response and disposes it afterwards.
            return File(ms, "application/xml", "bootstrap.xml");
        }
    }
}
