using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DordeZa.CommonControls.HelperClasses;
using DordeZa.CommonControls.LoadFamilies;

namespace DordeZa.Revit.FramingExtensions4D
{
    /// <summary>
    /// A family offered for loading: a file of the library folder, or an address on the web
    /// library list that apiUri gives.
    /// </summary>
    public class LibraryFamily
    {
        public string Path { get; set; }
        public string DisplayName { get; set; }
        public bool IsWeb { get; set; }
        public override string ToString() => DisplayName;
    }

    public class WebLibraryFamily
    {
        public string Name { get; set; }
        public string Url { get; set; }
    }

    /// <summary>
    /// Loads again a family the document has already only when its parameter values are to be
    /// overwritten; otherwise that family is left as it is.
    /// </summary>
    public class FamilyLoadOptions : IFamilyLoadOptions
    {
        private readonly bool _overwriteParameterValues;

        public FamilyLoadOptions(bool overwriteParameterValues)
        {
            _overwriteParameterValues = overwriteParameterValues;
        }

        public bool OnFamilyFound(bool familyInUse, out bool overwriteParameterValues)
        {
            overwriteParameterValues = _overwriteParameterValues;
            return _overwriteParameterValues;
        }
    }

    /// <summary>
    /// Offers the family files of the library folder (and, when asked, of the web library) and
    /// loads the ones the user chooses into the document, in the transaction it was given.
    /// </summary>
    public class LoadFramingTypesFromLibraryService
    {
        private static readonly Regex YearAndMetricSystem = new Regex(@"^\d{4}[ _-]*((Metric|Imperial)[ _-]*)?", RegexOptions.IgnoreCase);
        private readonly UIApplication _uiApp;
        private readonly Transaction _transaction;
        private readonly string _apiUri;
        private readonly Uri _logo;
        private bool _removeYearAndMetricSystem;
        private string _libraryPath;

        public LoadFramingTypesFromLibraryService(UIApplication uiApp, Transaction transaction, string apiUri, Uri logo)
        {
            _uiApp = uiApp;
            _transaction = transaction;
            _apiUri = apiUri;
            _logo = logo;
        }

        /// <summary>
        /// Display names then drop a leading year and metric system, e.g. "2024_Metric_Stirrup" shows as "Stirrup".
        /// </summary>
        public void RemoveYearAndMetricSystemFromDisplayNameStart()
        {
            _removeYearAndMetricSystem = true;
        }

        public void SetPathToFamilyLibraryDatabase(string path)
        {
            _libraryPath = path;
        }

        /// <summary>
        /// The library's family files, each with the name shown for it.
        /// </summary>
        public List<SelectItemModel<LibraryFamily>> ListLibraryFamilies(bool includeWebLibraries)
        {
            var families = Directory.Exists(_libraryPath)
                ? Directory.GetFiles(_libraryPath, "*.rfa", SearchOption.AllDirectories).OrderBy(f => f)
                    .Select(f => new LibraryFamily { Path = f, DisplayName = GetDisplayName(Path.GetFileNameWithoutExtension(f)) }).ToList()
                : new List<LibraryFamily>();
            if (includeWebLibraries)
                families.AddRange((JsonDeserializer<List<WebLibraryFamily>>.DeserializeJsonFromUrl(_apiUri) ?? new List<WebLibraryFamily>())
                    .Select(w => new LibraryFamily { Path = w.Url, DisplayName = GetDisplayName(w.Name), IsWeb = true }));
            return families.Select(f => new SelectItemModel<LibraryFamily>(f, false, false)).ToList();
        }

        private string GetDisplayName(string name) =>
            _removeYearAndMetricSystem ? YearAndMetricSystem.Replace(name, "") : name;

        /// <summary>
        /// Loads the chosen families: library files as they are, web ones after downloading them into
        /// the library folder. A family the document has already is loaded again, its parameter
        /// values overwritten, only with overwriteParameters. Gives the number loaded.
        /// </summary>
        public int LoadFamilies(IEnumerable<SelectItemModel<LibraryFamily>> items, bool overwriteParameters)
        {
            var document = _uiApp.ActiveUIDocument.Document;
            if (_transaction.GetStatus() != TransactionStatus.Started)
                _transaction.Start("Load Families");
            int loaded = 0;
            foreach (var item in items)
            {
                var path = item.Item.Path;
                if (item.IsSelectedWebLoad && item.Item.IsWeb)
                {
                    path = Path.Combine(_libraryPath, Path.GetFileName(new Uri(item.Item.Path).LocalPath));
                    Directory.CreateDirectory(_libraryPath);
                    using var client = new WebClient();
                    client.DownloadFile(item.Item.Path, path);
                }
                else if (!item.IsSelectedLoad)
                    continue;
                if (document.LoadFamily(path, new FamilyLoadOptions(overwriteParameters), out _))
                    loaded++;
            }
            return loaded;
        }

        public Result LoadFamiliesFromLibrary(bool includeWebLibraries)
        {
            var items = ListLibraryFamilies(includeWebLibraries);
            if (items.Count == 0)
            {
                TaskDialog.Show("Load Families", "There are no families in " + _libraryPath + ".");
                return Result.Failed;
            }
            var (chosen, overwriteParameters) = ChooseInWindow(items);
            if (!chosen)
                return Result.Cancelled;
            return LoadFamilies(items, overwriteParameters) > 0 ? Result.Succeeded : Result.Failed;
        }

        /// <summary>
        /// Whether the user chose to load, and whether loaded families get their parameter values overwritten.
        /// </summary>
        private (bool chosen, bool overwriteParameters) ChooseInWindow(List<SelectItemModel<LibraryFamily>> items)
        {
            var list = new MultiSelectItemsWithColumnCaptions<LibraryFamily>
            {
                SelectColumnCaption = "Load",
                SelectWebColumnCaption = "Load from web",
                DisplayColumnCaption = "Family",
                Items = items
            };
            var window = new LoadFamiliesWindow { DataContext = list, Title = "Load Families" };
            if (_logo != null)
                window.Icon = new System.Windows.Media.Imaging.BitmapImage(_logo);
            return (window.ShowDialog() == true, window.cbOverwriteParameters.IsChecked == true);
        }
    }
}
