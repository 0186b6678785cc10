/*
 * Runs one add-in command inside a Revit transaction group: a command class fills in UiApp and
 * Action, calls Start, then reads Result. Start hands the work to a license check. StartProtected
 * sets up localization and tool state, refuses to go on without the rebar shape family, then opens
 * a group and a transaction and dispatches on the Action string, mostly to
 * WallReinforcementCreator. PostCommandActions then commits and assimilates or rolls back
 * according to Result, and analytics events are sent last. Action must be set before Start, since
 * it names the transaction, the undo entry and the analytics event.
 */
using Prism.Events;
using System;
using DordeZa.DataAnalytics.GoogleAnalytics;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using DordeZa.Revit.WallReinforcement.Properties;
using DordeZa.CommonControls.UI;
using DordeZa.Licensing;
using DordeZa.Licensing.Messages;
using DordeZa.Licensing.Managers;
using DordeZa.Revit.Extentions.CurveTools;
using DordeZa.Revit.Extentions.Elements.Wall;
using DordeZa.Revit.ReinforcementTools.ReinforcementCreator;
using DordeZa.Revit.ReinforcementTools.Enums;
using DordeZa.Revit.ReinforcementTools.View.Wall;
using DordeZa.Revit.ReinforcementTools;
using DordeZa.Revit.ReinforcementTools.ConfigUtilities;
using DordeZa.Revit.ReinforcementTools.Model.Wall;
using DordeZa.CommonControls.UI.RepositoriesUI.RepositoryPath.View;
using System.IO;
using DordeZa.CommonControls.LoadFamilies;
using DordeZa.Revit.FramingExtensions4D;
using DordeZa.LoggingUtility;
using DordeZa.Revit.ReinforcementTools.Services;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters;
using DordeZa.Revit.ReinforcementTools.RebarFace;
using DordeZa.Revit.ReinforcementTools.ReinforcementCreator.AdditionalTools;
using DordeZa.Licensing.Licences;
using MessageBox = System.Windows.Forms.MessageBox;
using DordeZa.Utilities.AppDomainUtils;
using DordeZa.Survey.BusinessLogic;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;
using DordeZa.Licensing.Constants;
using DordeZa.Revit.ReinforcementTools.ReinforcementCreator.WallTools;
using DordeZa.Revit.Extentions.InsertElements;
using DordeZa.Revit.ReinforcementTools.RebarHost;
using DordeZa.Revit.ReinforcementTools.View.Additional;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters.Model.Additional;
using Ac.WpfControls;

namespace DordeZa.Revit.WallReinforcement.Core
{
    internal partial class Core
    {
        /// <summary>
        /// Built in OnCommandStarting for the active UI application; most switch branches delegate
        /// to it, so it must exist before dispatch.
        /// </summary>
        WallReinforcementCreator _wallReinforcementCreator;
        public string Action;
        public string ActionParam;
        public UIApplication UiApp;
        public IEventAggregator EventAggregator = new EventAggregator();
        /// <summary>
        /// Read by the command after Start. Branches that never assign it, such as the
        /// configuration dialogs, keep the enum default, Succeeded, so their transaction is
        /// committed. A missing family or an exception sets Failed.
        /// </summary>
        public Result Result;
        /// <summary>
        /// Passed unchanged to the select/hide/isolate action and used nowhere else here.
        /// </summary>
        public ExternalEvent ExternalEvent;
        public IExternalEventHandler ExternalEventHandler;

        /// <summary>
        /// Opened in OnCommandStarting and closed in PostCommandActions. The transaction is also
        /// stored in GlobalTransaction.Transaction, which PostCommandActions checks separately.
        /// </summary>
        Transaction _transaction;
        TransactionGroup _transactionGroup;
        /// <summary>
        /// Nothing else happens here: setup, transactions and dispatch all live in StartProtected,
        /// which the licensing helper receives as a callback together with the wall reinforcement
        /// license check.
        /// </summary>
        public void Start()
        {

            LicencingValidation.StartIfValid(StartProtected, Licenses.CheckForWallReinforcementLicense);
        }

        public void StartProtected()
        {

            // Registers product, sub-product, help URL and display name for the app domain. The
            // component name set next is what the error message boxes below use as their caption.
            ConfigAppDomain.InitAppDomain(Ac.Mui.Localization.Language, Properties.Resources.ApplicationData_ProductH85, Properties.Resources.ApplicationData_SubProductH85,
               Commands.cEHelp.GetHelpURL(), CurrentComponent.Component.DisplayName);
            ConfigAppDomain.SetComponentName(CurrentComponent.Component.Definition.Name);
            Extentions.Common.Culture.CultureUtils.SetUiCulture(CurrentPackage.InstalledPackage.Language);
            GlobalToolHelper.ToolType = ToolType.RebarInFoamHole;


            // Runs before OnCommandStarting, so with no rebar shape family no group is opened and
            // Result is Failed whatever the user answers, even after shapes are loaded; the
            // command must then be run again. This holds for every action, path configuration
            // included.
            if (!OptionProvider.IsRebarShapeFamilyLoaded(UiApp.ActiveUIDocument.Document))
            {
                if (MessageGenerator.ShowFamilyWarning() == TaskDialogResult.Yes)
                    MessageGenerator.PromptToLoadShapes(UiApp);
                Result = Result.Failed;
                return;
            }
            // Opens the group and transaction outside the try, so the catch and PostCommandActions
            // in the finally can rely on both existing.
            OnCommandStarting();
            try
            {
                SetExecutor();


                // Dispatch is an exact, case-sensitive string match. An Action with no case falls
                // through with Result still at its default, so the empty transaction is committed.
                switch (Action)
                {
                    case "cWallReinforcementConfigurator":
                        WallReinforcementView.ShowForm(UiApp,
                            Ac.Mui.Localization.GetString("labelWallReinforcementConfigurations", "Wall Reinforcement Configurations"),
                            WallReinforcementRepository.GetRepository(UiApp.ActiveUIDocument.Document), true, false, OwnerProperty.Project);
                        break;


                    case "cCreateWallReinforcement":
                        Result = _wallReinforcementCreator.CreateWallReinforcement();
                        break;
                    case "cDeleteWallReinforcement":
                        Result = _wallReinforcementCreator.DeleteWallReinforcement();
                        break;

                    case "cDeleteOnlyWallReinforcement":
                        Result = _wallReinforcementCreator.DeleteRebarMadeByWallReinforcement();
                        break;

                    case "cModifyWallReinforcement":
                        Result = _wallReinforcementCreator.ModifyWallReinforcement();

                        break;
                    case "cUpdateWallReinforcement":
                        Result = _wallReinforcementCreator.UpdateWallReinforcement();
                        break;
                    case "cPartialUpdateWallReinforcement":
                        Result = _wallReinforcementCreator.PartialUpdateWallReinforcement();
                        break;
                    case "cUpdateByDCWallReinforcement":
                        Result = _wallReinforcementCreator.UpdateByWallLinkReinforcement(false);
                        break;

                    case "cConfigurePaths":
                        new ConfigurePathsShower().SetHelpUrl(Commands.cEHelp.GetHelpURL()).ShowDialog();

                        break;

                    case "cLoadFamilies":
                        // The service receives the transaction already started for this command,
                        // so its changes land inside this command's group.
                        LoadFramingTypesFromLibraryService loadFramingTypesFromLibraryService = LoadFamiliesAndSchedulesConstructor(_transaction, UiApp);
                        Result = loadFramingTypesFromLibraryService.LoadFamiliesFromLibrary(false);
                        break;

                    case "cWallLink":
                        Result = LinkHostObjectLayers.ShowWallLinkWindow( UiApp.ActiveUIDocument, Ac.Mui.Localization.GetString("cWallLink"), ReinforcementHostTypesConfig.GetAllLinkInfo);
                        break;
                    case "cTest":
                        Result = _wallReinforcementCreator.TestCommand();
                        break;
                    case "cCreateReinforcementSolid":
                        Result = _wallReinforcementCreator.SetReinforcementSolid();
                        break;
                    case "cCreateSelectedReinforcementSolid":
                        Result = _wallReinforcementCreator.CreateSelectedReinforcementSolid();
                        break;
                    case "cCreateReinforcementSolidbyHost":
                        Result = _wallReinforcementCreator.CreateReinforcementSolidbyHost();
                        break;
                    case "cSelectHideIsolate":
                        Result = _wallReinforcementCreator.SelectHideIsolate(ExternalEvent, ExternalEventHandler);
                        break;
                    case "cCreateRebarByFace":
                        Result = _wallReinforcementCreator.CreateRabarByFace();
                        break;
                    case "cCreateRebarBetweenFaces":
                        Result = _wallReinforcementCreator.CreateRabarBetweenFaces();
                        break;
                    case "cCreateRebarFromFace":
                        Result = _wallReinforcementCreator.CreateRabarFromFace();
                        break;

                    case "cFaceRebarConfigs":
                        AdditionalReinforcementView.ShowForm(UiApp,
                            Ac.Mui.Localization.GetString("cFaceRebarConfigs", "Face Rebar Configurations"),
                            AdditionalReinforcementRepository.GetRepository(UiApp.ActiveUIDocument.Document), true, false, OwnerProperty.Project);
                        break;



                }
                // Reached only when dispatch did not throw, so failures by exception send no
                // command event; a blank Action or "default" sends none either.
                if (!string.IsNullOrWhiteSpace(Action) && (Action != "default"))
                    Ga4Helper.SendCommandEventToGa(Ac.Mui.Localization.GetString(Action), Result.ToString(), "None");

            }
            catch (Exception exception)
            {
                // Rolls back at once and fails, so that PostCommandActions sees a finished
                // transaction and rolls back the group.
                if (_transaction.GetStatus() == TransactionStatus.Started)
                    _transaction.RollBack();
                Result = Result.Failed;
                MessageBox.Show(exception.ToString(), ConfigAppDomain.GetComponentName(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on success and on failure alike, so the transaction and group are always
                // closed before the survey is set up.
                PostCommandActions();
                SurveyHelper.InitializeSurvey();

            }
            // Flushes queued analytics events; reached whenever the try was entered, since the
            // catch swallows the exception.
            Ga4Helper.SendEvents();

        }
        /// <summary>
        /// Prepares shared state for the actions and opens the transactions. The group must start
        /// before the transaction it contains. It is first named after the component, and
        /// PostCommandActions renames it after the action on success.
        /// </summary>
        private void OnCommandStarting()
        {
            GlobalToolHelper.DocContainer = new ElementExtentions.DocumentContainer(UiApp, false, true);

            InitalizeLibraryTypeByMetricImperial(UiApp.ActiveUIDocument.Document);
            _wallReinforcementCreator = new WallReinforcementCreator(UiApp);
            IntegerUpDown n = new IntegerUpDown();
            InitializeGA();
            _transactionGroup = new TransactionGroup(UiApp.ActiveUIDocument.Document);
            _transactionGroup.Start(CurrentComponent.Component.DisplayName);
            _transaction = new Transaction(UiApp.ActiveUIDocument.Document);
            _transaction.Start(Action);
            // Shared static slot; PostCommandActions commits or rolls back whatever started
            // transaction it holds at that point, apart from _transaction.
            GlobalTransaction.Transaction = _transaction;

        }



        /// <summary>
        /// Commits and assimilates the group into one undo entry named after the action when Result
        /// is Succeeded. Any other Result, or a failed commit, rolls everything back; other errors
        /// are swallowed.
        /// </summary>
        private void PostCommandActions()
        {
            try
            {
                // First pass closes the transaction according to Result. A commit that throws here
                // is swallowed, and if the transaction stays started the second attempt below
                // retries it.
                try
                {
                    if (_transaction != null && _transaction.GetStatus() == TransactionStatus.Started)
                    {
                        if (Result == Result.Succeeded)
                        {
                            _transaction.Commit();
                        }
                        else
                        {
                            _transaction.RollBack();
                        }
                    }
                }
                catch
                {

                }

                if (Result == Result.Succeeded)
                {
                    _transactionGroup.SetName(Ac.Mui.Localization.GetString(Action));
                    try
                    {
                        // Usually a no-op, because the first pass already closed the transaction;
                        // it retries only if the transaction is still started, for example when
                        // the first commit threw without closing it.
                        if (_transaction != null && _transaction.GetStatus() == TransactionStatus.Started)
                            _transaction.Commit();
                        // When this is the same object as _transaction it is already committed,
                        // and the status check skips it.
                        if (GlobalTransaction.Transaction != null && GlobalTransaction.Transaction.GetStatus() == TransactionStatus.Started)
                            GlobalTransaction.Transaction.Commit();

                    }
                    catch (Exception e)
                    {
                        // A failed commit fails the command: it is reported, and the group is
                        // rolled back below instead of assimilated.
                        Result = Result.Failed;
                        MessageBox.Show(e.ToString(), ConfigAppDomain.GetComponentName(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    if (Result == Result.Succeeded)
                        _transactionGroup.Assimilate();
                }

                // Also reached when a commit above turned Result into Failed, so the group is
                // rolled back rather than assimilated.
                if (Result != Result.Succeeded)
                {
                    try
                    {

                        // Each rollback is guarded by status so an already closed transaction is
                        // left alone; errors are swallowed so the group rollback still runs.
                        if (_transaction.GetStatus() == TransactionStatus.Started)
                            _transaction.RollBack();
                        if (GlobalTransaction.Transaction.GetStatus() == TransactionStatus.Started)
                            GlobalTransaction.Transaction.RollBack();

                    }
                    catch
                    {
                    }

                    _transactionGroup.RollBack();
                }
            }
            catch
            {
            }

        }
        /// <summary>
        /// Builds a library-loading service bound to the given transaction, a remote endpoint and a
        /// logo resource. It then calls RemoveYearAndMetricSystemFromDisplayNameStart and points
        /// the service at a local family library: &lt;roaming app data&gt;\&lt;product
        /// folder&gt;\Reinforcement &amp; Structural Families. The product folder comes from the
        /// same resource used for the app domain setup.
        /// </summary>
        public LoadFramingTypesFromLibraryService LoadFamiliesAndSchedulesConstructor(Transaction transaction, UIApplication uiApp)
        {
            string botApiUri = "https://api.vendor.example/v1/integrations/partner/PRC_PC/sample-libraries";
            var smartConnectionsLogo = new Uri("pack://application:,,,/DordeZa.Revit.SmartDetails;component/Resources/SmartConnections16.png", UriKind.RelativeOrAbsolute);

            LoadFramingTypesFromLibraryService loadFramingTypesFromLibraryService = new LoadFramingTypesFromLibraryService(uiApp, transaction, botApiUri, smartConnectionsLogo);

            loadFramingTypesFromLibraryService.RemoveYearAndMetricSystemFromDisplayNameStart();
            string appDataRoamingFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string pathToLibrary;
            string appFolderDataName = Properties.Resources.ApplicationData_ProductH85;

            pathToLibrary = Path.Combine(appDataRoamingFilePath, appFolderDataName, "Reinforcement & Structural Families");

            loadFramingTypesFromLibraryService.SetPathToFamilyLibraryDatabase(pathToLibrary);

            return loadFramingTypesFromLibraryService;

        }

        /// <summary>
        /// Sets the shared configuration prefix from the document's display units: IMPERIAL gives
        /// "Imperial", and every other unit system gives "Metric". A null document leaves the
        /// prefix as it was, which may be the value set by an earlier command.
        /// </summary>
        private void InitalizeLibraryTypeByMetricImperial(Document doc)
        {
            if (doc == null) return;
            if (doc.DisplayUnitSystem == DisplayUnit.IMPERIAL)
                GLOBAL_PARAMETERS.CONF_PREFIX = "Imperial";
            else
                GLOBAL_PARAMETERS.CONF_PREFIX = "Metric";
        }


        /// <summary>
        /// Starts GA4 tracking with the Revit login user ID, the Revit version number, the package
        /// name and the package's minor version number. Any exception is swallowed, so analytics
        /// setup never keeps OnCommandStarting from opening the transactions.
        /// </summary>
        private void InitializeGA()
        {

            try
            {
                var userid = UiApp.Application.LoginUserId;
                string measurementId = "YOUR_GA4_MEASUREMENT_ID";
                string apiSecret = "YOUR_GA4_API_SECRET";

                string softwareVersion = UiApp.Application.VersionNumber;
                string packageName = CurrentPackage.InstalledPackage.Name;
                string packageVersion = CurrentPackage.Package.VersionMinor.ToString();

                Ga4Helper.InitializeGA4Tracking(userid, measurementId, apiSecret, softwareVersion, packageName, packageVersion);
            }
            catch
            {
            }
        }

    }
}
