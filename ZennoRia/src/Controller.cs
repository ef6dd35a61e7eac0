/*
 * Acts as the process-wide hub that the BeamToolView control registers itself with through
 * InitController, after which any code can reach the view, the parameter editor forms and the
 * catalog data through static members. Most forwarders check whether a view is attached and do
 * nothing before InitController has run, while the Broadcast and UpdateParameterViews methods use
 * the editors and view directly and so need that call first. Rendering is batched: callers bracket
 * work with StartRequestRender and DoneRequestRender, and RequestRender is suppressed until the
 * last open bracket closes. Add-on modules are gated by flags that InitAddOns reads from the key,
 * and the Module...Valid checks either pass or show a dialog explaining the missing add-on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using Microsoft.Win32;
using sytarexSoftLicense;
using HASP;
using SYTAREX.UI.Services;
using SYTAREX.Services;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;
using MiraRa;

using ZennoRia.AScan;
using ZennoRia.CalBlock;
using ZennoRia.Defects;
using ZennoRia.Misc_Forms;
using ZennoRia.Modules;
using ZennoRia.Modules.HighTemp;
using ZennoRia.Modules.Visualizations;

using static ZennoRia.Document;
using ZennoRia.PA;
using ZennoRia.UTObjects.Base;
using ZennoRia.UTObjects;

namespace ZennoRia
{
    //=========================================================================
    /// <summary>
    /// Static object that holds global variables for the ActiveX control.
    /// </summary>
    internal static class Controller
    {
        /// <summary>
        /// Set only by InitController; it stays null until then, which is what the null checks in
        /// the forwarding methods below guard against.
        /// </summary>
        private static BeamToolView _View;

        // The document's piece and zonal block, whose names are also their types' names.
        static SubjectPiece SubjectPiece => Document.SubjectPiece;
        static ZennoRia.CalBlock.ZonalCalBlock ZonalCalBlock => Document.ZonalCalBlock;

        /// <summary>
        /// Created eagerly here, and the Options property below recreates it if it is ever set to
        /// null.
        /// </summary>
        internal static frmOptions _Options = new frmOptions();

        internal const string UPDATE_URL = "http://updates.example/ZennoRia7.xml";
        internal const string UPDATE_URL_CATALOG = "http://updates.example/Software/Download/ZennoRia7Catalog.xml";
        internal const string UPDATE_URL_HIGHTEMPCATALOG = "http://updates.example/Software/Download/ZennoRia7HighTempCatalog.xml";

        /// <summary>
        /// Single shared instances that live for the whole process.
        /// </summary>
        internal static AnimationControl _AnimationControl = new AnimationControl();
        internal static VisualizationManager _VisualizationManager = new VisualizationManager();

        internal static frmAScan FormAScan;
        internal static frmHighTempWedge FormHighTempWedge;

        internal static frmPieceEditor PieceEditor;
        internal static frmAdvancedWeldEditor WeldEditor;
        internal static frmDefectTable DefectEditor;
        internal static frmStandardCalBlockDesigner StandardCalBlockEditor;
        internal static frmZonalCalBlockDesigner ZonalCalBlockEditor;

        public static bool TrialMode = false;

        public static List<esgLine> TransducerFaces;
        public static List<esgLine> PATransducerFaces;
        public static List<esgLine> UTTransducerFaces;

        public static esgLayer ReflectiveGeometries;
        public static esgLayer PieceGeometries;

        public static utTableLookup srvTableLookup;
        public static esgRayTrace srvRayTrace;
        public static UTBeam srvBeam;

        //-----------------------------------------------------------------------------
        // Console level static variables
        //-----------------------------------------------------------------------------
        public static int CurrentSchemaVersion = 0;
        internal static int SoftwareVersion = 6;
        internal static int SchemaVersion = 103;

        public static UndoManager UndoManager;

        /// <summary>
        /// Tokens for render batches that are still open; RequestRender is a no-op while this list
        /// holds anything, and duplicates are allowed because List.Remove drops only one occurrence
        /// at a time.
        /// </summary>
        private static List<object> _requestRenderEvents = new List<object>();

        //-----------------------------------------------------
        // Probe Ctr variables
        //-----------------------------------------------------
        internal static int intBeamsetNum = 1;							//Position Beam Set Number	
        internal static int intProbeNum = 1;							//Position Probe Number
        //-----------------------------------------------------------------------------



        ///<summary>
        /// The BeamToolView this controller method is attached to.
        ///</summary>
        public static BeamToolView View
        {
            get { return _View; }
        }//View


        //=========================================================================
        public static frmOptions Options
        {
            // Lazy re-creation, so callers of this property never receive null even if the field
            // was cleared.
            get { if (_Options == null) _Options = new frmOptions(); return _Options; }
        }//Options()


        internal static void ShowDefectEditor()
        {
            // DefectEditor is created in InitController, so this must not be called before the
            // controller is initialised.
            DefectEditor.Show(_View);
        }

        internal static void HideDefectEditor()
        {
            DefectEditor.Hide();
        }

        public static void ShowWeldEditor(System.Drawing.Point pt)
        {
            // Position is applied only when the form first appears, so an editor that is already
            // open keeps wherever the user moved it; the refresh below runs in both cases.
            if (!WeldEditor.Visible)
            {
                WeldEditor.Top = pt.Y;
                WeldEditor.Left = pt.X;
                WeldEditor.Show(_View);

            }
            WeldEditor.UpdateView();
        }

        public static void ShowPieceEditor(System.Drawing.Point pt)
        {
            if (!PieceEditor.Visible)
            {
                PieceEditor.Top = pt.Y;
                PieceEditor.Left = pt.X;
                PieceEditor.Show(_View);
            }
            PieceEditor.UpdateView();
            // Besides the common refresh, the current piece mode is pushed in so the editor's
            // mode-dependent controls match the document.
            PieceEditor.UpdatePieceModeState(SubjectPiece.PieceMode);
        }

        internal static void ShowStandardCalBlockDesigner(System.Drawing.Point pt)
        {
            // A modeless form that has been closed is disposed, so a fresh designer is built
            // whenever the previous one was closed or never existed.
            if (StandardCalBlockEditor == null || StandardCalBlockEditor.IsDisposed)
            {
                StandardCalBlockEditor = new frmStandardCalBlockDesigner();
            }

            if (!StandardCalBlockEditor.Visible)
            {
                StandardCalBlockEditor.Top = pt.Y;
                StandardCalBlockEditor.Left = pt.X;
                StandardCalBlockEditor.Show(_View);
            }
        }

        public static void HideStandardCalBlockDesigner()
        {
            if (StandardCalBlockEditor != null) StandardCalBlockEditor.Hide();
        }

        internal static void ShowZonalCalBlockDesigner(bool show = true)
        {

            // The checks run in order and each failing module check shows its own explanatory
            // dialog before returning, so a user lacking both modules sees only the calibration
            // block message.
            if (!ModuleZonalCalBlockValid())
                return;

            if (!ModuleZONALValid())
                return;

            if (!SubjectPiece.HasAdvancedWeld || SubjectPiece.PieceMode == PieceTypeEnum.Custom)
            {
                MessageBox.Show(StaticLocalization.GetLocalizedString("$2143 In order to use the Calibration Block Designer the Piece Mode must not be Custom and an Advanced Weld Bevel must be properly defined"), "Calibration Block Designer");
                return;
            }

            // CloseParameterForms sets this field to null, so it is also rebuilt after the
            // parameter forms are closed.
            if (ZonalCalBlockEditor == null || ZonalCalBlockEditor.IsDisposed)
                ZonalCalBlockEditor = new frmZonalCalBlockDesigner();

            // With show false (as BroadcastWeldParameterChanged passes) the designer is created
            // but left hidden, yet Reset still runs so it can generate geometry for the main
            // surface.
            if (!ZonalCalBlockEditor.Visible & show)
                ZonalCalBlockEditor.Show(_View);

            ZonalCalBlockEditor.Reset();
        }//ShowZonalCalBlockDesigner()


        public static void HideZonalCalBlockDesigner()
        {
            if (ZonalCalBlockEditor != null) ZonalCalBlockEditor.Hide();
        }//HideZonalCalBlockDesigner()


        /// <summary>
        /// Piece, weld and defect editors are only hidden because other methods use them without
        /// null checks; the other forms are dropped so that their Show or Attach methods build new
        /// instances next time.
        /// </summary>
        public static void CloseParameterForms()
        {
            if (PieceEditor != null)
            {
                PieceEditor.Hide();
            }
            if (WeldEditor != null)
            {
                WeldEditor.Hide();
            }
            if (DefectEditor != null)
            {
                DefectEditor.Hide();
            }
            if (StandardCalBlockEditor != null)
            {
                StandardCalBlockEditor.Close();
                StandardCalBlockEditor = null;
            }
            if (ZonalCalBlockEditor != null)
            {
                ZonalCalBlockEditor.Hide();
                ZonalCalBlockEditor = null;
            }

            if (FormAScan != null)
            {
                FormAScan.Hide();
                FormAScan = null;
            }
            if (FormHighTempWedge != null)
            {
                FormHighTempWedge.Hide();
                FormHighTempWedge = null;
            }

        }

        #region global functions

        public static void UndoInit()
        {
            // The snapshot is routed through the view, so calling this before InitController
            // leaves the new manager without its empty-caption baseline snapshot.
            UndoManager = new UndoManager();
            UndoSnapshot("");
        }

        //the main container calls this function to init the main part of the CAD control
        internal static void InitController(BeamToolView View)
        {
            // The view must be stored before anything else, since the editors' UpdateView calls
            // below may route back through Controller to reach it.
            _View = View;
            PieceEditor = new frmPieceEditor();
            WeldEditor = new frmAdvancedWeldEditor();
            DefectEditor = new frmDefectTable();
            // The editors copy their controls into the piece on every mode update, so they start
            // out holding the document's piece.
            PieceEditor.UpdateView();
            WeldEditor.UpdateView();
        }

        public static string TempPath()
        {
            // Where TEMP is unset (Mono on Linux) the system temp folder stands in.
            return (System.Environment.GetEnvironmentVariable("TEMP") ?? Path.GetTempPath().TrimEnd(Path.DirectorySeparatorChar)) + Path.DirectorySeparatorChar;
        }

        //========================================================================
        public static Pen DimenstionBar()
        {
            // A one-pixel pen with arrow caps at both ends, coloured from the options form; it
            // reads the field rather than the Options property.
            Pen pen1 = new Pen(_Options.DimensionLineColor, 1);
            pen1.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
            pen1.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
            return pen1;
        }

        //========================================================================
        public static string RegSettingsPath
        {
            // A full hive-qualified path, the form Registry.GetValue expects for its key name.
            get { return @"HKEY_LOCAL_MACHINE\Software\DorvaVio\ZennoRia"; }
        }

        //========================================================================
        public static string DataPath
        {
            // Registry.GetValue returns the empty default when the value is missing but null when
            // the key itself is absent, so callers can receive either.
            get { return (string)Registry.GetValue(RegSettingsPath, "DataPath", ""); }
        }

        //========================================================================
        public static string ReportTemplatePath()
        {
            // Under a debugger the folder is taken two levels above the executable's folder, the
            // Report Templates folder beside the build output tree; backslashes are swapped for
            // the platform separator so the same literal works elsewhere.
            if (Debugger.IsAttached)
            {
                return sytarexFileSpec.ExtractPath(Application.ExecutablePath) + @"..\..\Report Templates\".Replace('\\', Path.DirectorySeparatorChar);
            }
            else
                return sytarexFileSpec.ExtractPath(Application.ExecutablePath) + @"Report Templates\".Replace('\\', Path.DirectorySeparatorChar);
        } //ReportTemplatePath()


        public static string CalblockTemplatesPath()
        {
            if (Debugger.IsAttached)
            {
                // Same folder rule as ReportTemplatePath: two levels up when a debugger is
                // attached, beside the executable otherwise.
                return sytarexFileSpec.ExtractPath(Application.ExecutablePath) + @"..\..\CalblockTemplates\".Replace('\\', Path.DirectorySeparatorChar);
            }
            else
                return sytarexFileSpec.ExtractPath(Application.ExecutablePath) + @"CalblockTemplates\".Replace('\\', Path.DirectorySeparatorChar);
        } //CalblockTemplatesPath()


        public static void RefreshActiveSoftwareFeatures()
        {
            // Re-reads every add-on flag from the key, so a key inserted or changed while running
            // takes effect without restarting.
            InitAddOns();
        }

        public static void InitAddOns()
        {
            // MODULE_SPS is not read here; only these five flags are refreshed from the key.
            MODULE_AScan = HASPService.KeyHasFeature(EclipseFeatures.BTM_AScan);
            MODULE_Zonal = HASPService.KeyHasFeature(EclipseFeatures.ZennoRiaModuleZonal);
            MODULE_HighTemp = HASPService.KeyHasFeature(EclipseFeatures.BTM_HighTemp);
            MODULE_ZonalCalBlock = HASPService.KeyHasFeature(EclipseFeatures.BTM_ZonalCalBlock);
            MODULE_SoundField = HASPService.KeyHasFeature(EclipseFeatures.BTM_SoundField);
        }//InitAddOns()

        //Software License
        public static sytarexSoftLicense.SoftLicense GetLicenseManager()
        {
            sytarexSoftLicense.SoftLicense licenses = new sytarexSoftLicense.SoftLicense("ZennoRia7", "LICENSE_KEY_PLACEHOLDER");
            licenses.ProductName = "ZennoRia7";
            licenses.AllowTrial = true;
            return licenses;
        }

        public static bool HASPOK()
        {
            // True when the key carries the standard product feature.
            return HASPService.KeyHasFeature(EclipseFeatures.ZennoRia7_Standard);
        }

        public static void ActivateDrawing(Drawing newDrawing)
        {
            // Drawing activation is delegated entirely to the view; before InitController this
            // does nothing.
            if (View != null) View.ActivateDrawing(newDrawing);
        }

        //Render logic

        public static void StartRequestRender(Object requestRenderEvent)
        {
            // Each call opens one batch; it must be paired with a DoneRequestRender on the same
            // object or rendering stays suppressed.
            _requestRenderEvents.Add(requestRenderEvent);
        }//StartRequestRender()


        public static void DoneRequestRender(Object requestRenderEvent)
        {
            // When the last token is removed the deferred render fires. Example: Start(A),
            // Start(B), RequestRender does nothing, Done(A) leaves a count of 1 so no render,
            // Done(B) reaches 0 and renders once. Removing a token that was never added changes
            // nothing, but still renders if the list is already empty.
            _requestRenderEvents.Remove(requestRenderEvent);
            if (_requestRenderEvents.Count == 0)
                RequestRender();
        } //DoneRequestRender()


        public static void RequestRender()
        {
            // Calls made during an open batch are dropped rather than queued; the single render on
            // the last DoneRequestRender covers them.
            if (_View == null || _requestRenderEvents.Count > 0)
                return;

            _View.Render();
        } //RequestRender()

        public static void BroadcastUpdateCalculatedProperties()
        {
            if (_View != null)
                _View.BroadcastUpdateCalculatedProperties(null);
        } //BroadcastUpdateCalculatedProperties()

        public static void BroadcastUpdateReadouts(ProbeBase probe)
        {
            if (_View != null)
                _View.BroadcastUpdateReadouts(probe);
        } //BroadcastUpdateReadouts() 

        public static void DeleteProbe(ProbeBase probe)
        {
            if (_View != null)
                _View.DeleteProbe(probe);
        } //Delete Probe() 

        public static void CloneProbe(ProbeBase probe)
        {
            if (_View != null)
                _View.CloneProbe(probe);
        } //Clone Probe() 

        public static void Focus()
        {
            if (_View != null)
                _View.Focus();
        } //Focus()

        public static bool IgnoreRenderVisibility = false;


        public static void CloseProbePropertyPopovers()
        {
            if (_View != null)
                _View.CloseProbePropertyPopovers();
        } //CloseProbePropertyPopovers()

        /// <summary>
        /// Reports false when there is no view to save through.
        /// </summary>
        public static bool SaveChanges()
        {
            if (_View != null)
                return _View.SaveChanges();

            return false;
        }

        public static void StatusMessage(string Message = "")
        {
            if (_View != null)
                _View.StatusMessage(Message);
        }

        public static void RenderSideView(MiraRa.RenderSurface TheCadSurface)
        {
            if (_View != null)
                _View.RenderSideView(TheCadSurface, true);
        }//RenderSideView()

        public static void RenderTopView(MiraRa.RenderSurface TheCadSurface)
        {
            if (_View != null)
                _View.RenderTopView(TheCadSurface, true);
        }//RenderTopView()

        public static void UpdateToolbarState()
        {
            if (_View != null)
                _View.UpdateToolbarState();
        }//UpdateToolbarState()

        public static bool ShowNextGenTools = false;

        //========================================================================
        public static ViewModes ViewMode = ViewModes.Side;

        public static void OnNewDocument()
        {
            DefectEditor.UpdateAll();
        }

        //========================================================================
        public static void UndoSnapshot(string Caption)
        {
            if (_View != null)
                _View.UndoSnapshot(Caption);
        }

        public static bool ModuleZONALValid()
        {
            // Returns true silently when the add-on is licensed; otherwise a modal message owned
            // by the view explains the add-on and the caller receives false.
            if (MODULE_Zonal)
                return true;
            using (frmZonal dlgMsg = new frmZonal())
            {
                dlgMsg.ShowDialog(View);
            }
            return false;
        }

        public static bool ModuleAScanValid()
        {
            if (MODULE_AScan)
                return true;
            using (frmAScanModuleMessage dlgMsg = new frmAScanModuleMessage())
            {
                dlgMsg.ShowDialog(View);
            }
            return false;
        }

        /// <summary>
        /// Silent lets callers probe the licence without any dialog appearing, for example when
        /// deciding whether to show a feature.
        /// </summary>
        public static bool ModuleZonalCalBlockValid(bool Silent = false)
        {
            if (MODULE_ZonalCalBlock)
                return true;
            if (!Silent)
            {
                using (frmCalBlockModuleMessage dlgMsg = new frmCalBlockModuleMessage())
                {
                    dlgMsg.ShowDialog(View);
                }
            }
            return false;
        }

        public static bool ModuleSoundFieldValid(bool Silent = false)
        {
            if (MODULE_SoundField)
                return true;
            if (!Silent)
            {
                using (frmSoundFieldModuleMessage dlgMsg = new frmSoundFieldModuleMessage())
                {
                    dlgMsg.ShowDialog(View);
                }
            }
            return false;

        }

        public static bool MODULE_Zonal = false;
        public static bool MODULE_AScan = false;
        public static bool MODULE_HighTemp = false;
        public static bool MODULE_ZonalCalBlock = false;
        public static bool MODULE_SoundField = false;
        public static bool MODULE_SPS = false;

        public static void AttachAScan(IAScanDataProvider source)
        {
            // Without the A-scan module the add-on manager opens instead; the form is not shown
            // here, only given its data source before a render.
            if (MODULE_AScan)
            {
                if (FormAScan == null || FormAScan.IsDisposed)
                {
                    FormAScan = new frmAScan();
                }

                FormAScan.SetAScanSource(source);
                RequestRender();
            }
            else
            {
                View.ShowAddonManager();
            }
        }//AttachAScan()

        public static void AttachHighTempWedge(PAProbe probe)
        {
            if (MODULE_HighTemp)
            {
                if (FormHighTempWedge == null || FormHighTempWedge.IsDisposed)
                {
                    FormHighTempWedge = new frmHighTempWedge();
                }

                // The probe is assigned even when the form is already open, so attaching a second
                // probe retargets the same window.
                FormHighTempWedge.Probe = probe;
                if (!FormHighTempWedge.Visible)
                    FormHighTempWedge.Show(View);
                RequestRender();
            }
            else
            {
                View.ShowAddonManager();
            }
        }//AttachHighTempWedge()

        public static void CloseHighTempWedge()
        {
            if (FormHighTempWedge != null)
                FormHighTempWedge.Close();

            // Cleared unconditionally so the next AttachHighTempWedge creates a new form.
            FormHighTempWedge = null;
        }

        //========================================================================
        public static OleDbConnection GetCatalogConnection()
        {
            // The returned connection is already open and the caller owns it and must close or
            // dispose it; a missing or unreadable catalog makes Open throw here, as there is no
            // catch.
            string cs = string.Format(@"Provider = Microsoft.Jet.OLEDB.4.0; Data Source = {0}", Common.CatalogFileSpec());
            OleDbConnection dbConn = new OleDbConnection(cs);

            dbConn.Open(); //open conn

            return dbConn;
        }

        public static OleDbConnection GetHighTempCatalogConnection()
        {
            string cs = string.Format(@"Provider = Microsoft.Jet.OLEDB.4.0; Data Source = {0}", Common.HighTempCatalogFileSpec());
            OleDbConnection dbConn = new OleDbConnection(cs);

            dbConn.Open(); //open conn

            return dbConn;
        }

        //========================================================================
        public static DataTable GetCatalogTable(string table)
        {
            // Loads the whole table; any error is shown to the user and an empty table is returned
            // instead of an exception.
            return _GetCatalogTable(Common.CatalogFileSpec(), table);
        }

        public static DataTable GetHighTempCatalogTable(string table)
        {
            return _GetCatalogTable(Common.HighTempCatalogFileSpec(), table);
        }

        public static bool CatalogFileExists()
        {
            // Checked against the same path the connection string uses, so callers can test before
            // opening a catalog.
            if (File.Exists(Common.CatalogFileSpec()))
                return true;
            return false;
        }

        public static bool HighTempCatalogFileExists()
        {
            if (File.Exists(Common.HighTempCatalogFileSpec()))
                return true;
            return false;
        }

        private static DataTable _GetCatalogTable(string catalog, string table)
        {
            string cs = string.Format(@"Provider = Microsoft.Jet.OLEDB.4.0; Data Source = {0}", catalog);
            DataTable dt = new DataTable(table);
            try
            {
                using (OleDbConnection dbConn = new OleDbConnection(cs))
                {
                    dbConn.Open(); //open conn,
                    // The name is bracketed with any ']' doubled so it cannot close the bracket
                    // early, e.g. Probe]s becomes [Probe]]s].
                    string oledbSelect = String.Format("SELECT * FROM [{0}]", table.Replace("]", "]]"));
                    OleDbCommand cmd = new OleDbCommand(oledbSelect, dbConn);
                    OleDbDataReader reader = cmd.ExecuteReader();
                    dt.Load(reader);
                }
            }
            catch (Exception ex)
            {
                // The message includes the connection string so the failing catalog path is
                // visible; the empty table named after the request is still returned.
                MessageBox.Show(ex.Message + "\n" + cs); //get errors,
            }
            return dt;
        }

        public static DataView GetCatalogTable(string table, string Filter)
        {
            DataView dv = new DataView(GetCatalogTable(table));
            // The filter uses DataColumn expression syntax, and setting an invalid expression
            // throws here rather than in the catalog read.
            dv.RowFilter = Filter;
            return dv;
        }

        public static DataView GetHighTempCatalogTable(string table, string Filter)
        {
            DataView dv = new DataView(GetHighTempCatalogTable(table));
            dv.RowFilter = Filter;
            return dv;

        }

        #endregion

        public static void UpdateParameterViews()
        {
            PieceEditor.UpdateView();
            WeldEditor.UpdateView();
            // Unlike the forwarders above, this dereferences the view without a null check, so it
            // needs InitController to have run.
            _View.UpdatePieceMode();

            // The zonal designer exists only after it has been opened, so it is refreshed only
            // when present.
            if (ZonalCalBlockEditor != null)
            {
                ZonalCalBlockEditor.UpdateView();
            }
        }

        public static void BroadcastUpdateReadoutUnits()
        {
            WeldEditor.UpdateReadoutUnits();
            PieceEditor.UpdateReadoutUnits();
            DefectEditor.UpdateReadoutUnits();
            _View.UpdateReadoutUnits();
        }

        public static void BroadcastUpdateAllViews()
        {
            WeldEditor.UpdateView();
            PieceEditor.UpdateView();
            DefectEditor.UpdateView();
            _View.BroadcastUpdateAll(null);
        }

        public static void BroadcastWeldParameterChanged()
        {
            // The calibration block follows the piece thickness before any regeneration, so the
            // generated block matches the current weld.
            ZonalCalBlock.Thickness = SubjectPiece.Thickness;

            // && binds tighter than ||, so this reads (designer exists and is visible) or the
            // block is drawn on the main surface; either case needs fresh geometry.
            if (ZonalCalBlockEditor != null && ZonalCalBlockEditor.Visible || ZonalCalBlock.ShowOnMainSurface)
            {
                if (ZonalCalBlockEditor == null)
                {
                    // Creates the designer hidden so it can generate for the main surface; that
                    // call can still return without creating it when a module or piece check
                    // fails, hence the second null check.
                    ShowZonalCalBlockDesigner(false);
                }

                if (ZonalCalBlockEditor != null)
                    ZonalCalBlockEditor.Generate(false);
            }


        }

        public static void BroadcastPieceParameterChanged()
        {
            // The weld editor's values are stored into the model and its height limit set from the
            // new thickness before the views refresh, then a render and a recalculation follow in
            // that order.
            WeldEditor.CopyViewToModel();
            WeldEditor.MaxParamHeightValue = SubjectPiece.Thickness;
            BroadcastUpdateAllViews();
            RequestRender();
            BroadcastUpdateCalculatedProperties();
        }
    }
}
