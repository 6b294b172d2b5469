/*
 * Keeps the main window's controls, tabs and menus in step with the loaded project, and routes
 * toolbar, menu and control events to project, clipboard, help and graph-zoom actions. UpdateUI is
 * the hub: most handlers change a control and then call it, and it rebuilds the enabled states,
 * the test checklist and the visible tab pages from the current checkbox and radio-button state.
 * The flags mInitializing and mInsideUpdate, shared with NewProject and UpdateUI itself, keep it
 * from running during binding or re-entering when its own checkbox changes raise events. The
 * static workers that take an object context expect the form itself, and LoadOneFile sets labels
 * only through SetSignalLabel, which moves the work onto the UI thread when needed. Graph zoom is
 * a three-call sequence (Start, Move, Stop) that shares the anchor and last points and draws an
 * XOR frame.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Norbetor.Dart.Hpd.ObjectModel;

namespace Norbetor.Dart.Hpd.Calculator
{
  public partial class MainForm : Form
  {
    /*********************/
    /*  STATIC METHODS   */
    /*********************/

    private static void GetImpulseRating(object context)
    {
      // The context must be this form, because every later line reads its fields. The rating comes
      // from mImpulseTest and is then stamped with the test number, date and lab typed on the
      // Impulse tab, and with the test's Id, before being attached to the device.
      MainForm form = context as MainForm;

      ImpulseRating impulseRating = ImpulseRatingEngine.GetRating(form.mImpulseTest);
      impulseRating.TestNumber = form.txtImpulseTest.Text;
      impulseRating.TestDate = form.dtImpulseTestDate.Value;
      impulseRating.Lab = new Lab();
      impulseRating.Lab.Name = form.txtImpulseTestLab.Text;
      impulseRating.ImpulseTestId = form.mImpulseTest.Id;

      // Each call appends a new rating, and nothing here removes an earlier one.
      form.mProject.Device.Ratings.Add(impulseRating);
    }

    /*****************/
    /*  INTERNALS    */
    /*****************/

    private void NewProject()
    {
      // The project starts with an empty device and no path, so UpdateUI later titles the window
      // "[Untitled] - HPDCalc". Binding changes control values, which raises handlers that call
      // UpdateUI; mInitializing makes those calls return at once, and a single UpdateUI follows
      // when binding is done.
      mProject = new HpdCalcProject();
      mProject.Device = new Device();
      mProjectPath = "";

      mInitializing = true;
      BindProject();
      BindProject();
      mInitializing = false;
      UpdateUI();
    }
    private void UpdateUI()
    {
      // Setting Checked below raises CheckedChanged, whose handlers call UpdateUI again.
      // mInsideUpdate makes those nested calls return immediately, so one pass settles the whole
      // form.
      if (mInitializing || mInsideUpdate)
        return;

      mInsideUpdate = true;

      // ATTENUATION FEATURE HANDLERS
      if (cbPassiveLinear.Checked)
      {
        // The chained assignment sets Enabled to false and then Checked to false. The linear and
        // nonlinear boxes are mutually exclusive: if linear is checked, nonlinear is cleared and
        // locked, and the next block then finds nonlinear unchecked and leaves linear enabled.
        cbPassiveNonlinear.Checked =
        cbPassiveNonlinear.Enabled = false;
      }
      else
      {
        cbPassiveNonlinear.Enabled = true;
      }
      if (cbPassiveNonlinear.Checked)
      {
        cbPassiveLinear.Checked =
        cbPassiveLinear.Enabled = false;
      }
      else
      {
        cbPassiveLinear.Enabled = true;
      }
      // Hearing enhancement is excluded by either passive feature and becomes available again only
      // when both are cleared.
      if (cbPassiveLinear.Checked || cbPassiveNonlinear.Checked)
      {
        cbHearingEnhancement.Checked =
        cbHearingEnhancement.Enabled = false;
      }
      else
      {
        cbHearingEnhancement.Enabled = true;
      }

      Country previousCountry = cbCountry.SelectedItem as Country;
      StateProvince previousProvince = cbState.SelectedItem as StateProvince;
      TabPage previousTab = TabControl1.SelectedTab;
      // Every tab page is removed and re-added below in a fixed order, so the visible set always
      // matches the current device type and test choices. The previous country, province and tab
      // are captured first because clearing the pages resets those selections. Mono's TabControl
      // throws when the page holding the focus is removed, so the tab control holds it meanwhile.
      Control focused = ActiveControl;
      ActiveControl = TabControl1;
      TabControl1.TabPages.Clear();

      if (mProject == null)
      {
        Text = "HPDCalc";

        btnImport.Enabled = false;
        btnReport.Enabled = false;
        btnSave.Enabled = false;
        miSave.Enabled = false;
        miSaveAs.Enabled = false;
        miEdit.Enabled = false;
        miData.Enabled = false;
        cbTests.Items.Clear();
      }
      else
      {
        // While a project is open the REAT entry is always offered. Its check mark mirrors whether
        // mReatTest is in Device.Tests, not what the user last clicked.
        if (!cbTests.Items.Contains("REAT"))
        {
          cbTests.Items.Add("REAT");
        }
        int index = cbTests.Items.IndexOf("REAT");
        if (mProject.Device.Tests.Contains(mReatTest))
        {
          cbTests.SetItemChecked(index, true);
        }
        else
        {
          cbTests.SetItemChecked(index, false);
        }

        // IndexOf gives -1 when the entry is absent, and Items.Add returns the new entry's index,
        // so index is valid for SetItemChecked on either path. The MIRE entry exists only while
        // CanHaveMireTest holds and is removed otherwise; the Impulse block below works the same
        // way with CanHaveImpulseTest.
        index = cbTests.Items.IndexOf("MIRE");
        if (CanHaveMireTest())
        {
          if (index == -1)
          {
            index = cbTests.Items.Add("MIRE");
          }
          if (mProject.Device.Tests.Contains(mMireTest))
          {
            cbTests.SetItemChecked(index, true);
          }
          else
          {
            cbTests.SetItemChecked(index, false);
          }
        }
        else if (index != -1)
        {
          cbTests.Items.RemoveAt(index);
        }

        index = cbTests.Items.IndexOf("Impulse");
        if (CanHaveImpulseTest())
        {
          if (index == -1)
          {
            index = cbTests.Items.Add("Impulse");
          }
          if (mProject.Device.Tests.Contains(mImpulseTest))
          {
            cbTests.SetItemChecked(index, true);
          }
          else
          {
            cbTests.SetItemChecked(index, false);
          }
        }
        else if (index != -1)
        {
          cbTests.Items.RemoveAt(index);
        }

        // The General tab is always the first page. The country and province are put back after
        // Clear because they were captured before the pages were removed.
        TabControl1.TabPages.Add(tabGeneral);
        cbCountry.SelectedItem = previousCountry;
        cbState.SelectedItem = previousProvince;
        if (TabControl1.SelectedTab == tabREAT
          || TabControl1.SelectedTab == tabMIRE || TabControl1.SelectedTab == tabImpulse)
        {
          btnImport.Enabled = true;
        }
        else
        {
          btnImport.Enabled = false;
        }
        btnReport.Enabled = true;
        btnSave.Enabled = true;
        miSave.Enabled = true;
        miSaveAs.Enabled = true;
        miEdit.Enabled = true;
        // The title shows only the file name after the last backslash, for example
        // "C:\\data\\plug.hpd" becomes "plug.hpd - HPDCalc". A path with no backslash gives
        // LastIndexOf -1, so the substring starts at 0 and the whole path is shown.
        if (mProjectPath.Length == 0)
        {
          Text = "[Untitled] - HPDCalc";
        }
        else
        {
          Text = mProjectPath.Substring(mProjectPath.LastIndexOf("\\") + 1) + " - HPDCalc";
        }
        // The Features tab appears only when one of the five device-form radio buttons is
        // selected.
        if (rbEarmuff.Checked || rbEarplug.Checked
          || rbBanded.Checked || rbHelmet.Checked || rbCustomManufactured.Checked)
        {
          TabControl1.TabPages.Add(tabFeatures);
          populateFeatureTree();
        }

        // canImport becomes true if any visible test's import entry is enabled, and it decides
        // whether the Data menu is enabled. Each test's import entry needs its tab shown and its
        // count fields above zero.
        bool canImport = false;
        if (HasReatTest())
        {
          TabControl1.TabPages.Add(tabREAT);
          if (nTestSubjects.Value > 0 && nReatTrialsPerSubject.Value > 0)
          {
            miImportREAT.Enabled = true;
            canImport = true;
          }
          else
          {
            miImportREAT.Enabled = false;
          }
        }
        if (HasMireTest())
        {
          TabControl1.TabPages.Add(tabMIRE);
          if (nTestSubjects.Value > 0 && nMireTrialsPerSubject.Value > 0)
          {
            miImportMire.Enabled = true;
            canImport = true;
          }
          else
          {
            miImportMire.Enabled = false;
          }
        }
        if (HasImpulseTest())
        {
          TabControl1.TabPages.Add(tabImpulse);
          // Impulse import needs all four counts (calibration sets, insertions, shots, samples) to
          // be above zero.
          if (nCalibrationSets.Value > 0 && nInsertions.Value > 0 && nShots.Value > 0 && nSamples.Value > 0)
          {
            miImportImpulse.Enabled = true;
            canImport = true;
          }
          else
          {
            miImportImpulse.Enabled = false;
          }
        }
        if (canImport)
        {
          miData.Enabled = true;
        }
        else
        {
          miData.Enabled = false;
        }
      }
      TabControl1.SelectedTab = previousTab;
      if (focused != null)
        focused.Focus();
      // The flag is cleared only at the end, so every event raised during this pass found it set
      // and returned.
      mInsideUpdate = false;
    }
    private void CloseProject()
    {
      // With a null project, UpdateUI takes its no-project branch: it leaves only the tab-free
      // form, disables save, report, edit and data, and empties the test checklist.
      mProject = null;
      mProjectPath = "";
      UpdateUI();
    }
    private void ShowHelpTopic(string topic)
    {
      // The help file is expected beside the executable. The topic is a page name inside that help
      // file, such as "GeneralTab.htm".
      Help.ShowHelp(this, Application.StartupPath + "\\HpdCalc.chm", HelpNavigator.Topic, topic);
    }
    private static void CopyGridData(DataGridView grid, Collection<ReatTestResult> data)
    {
      // Data index i is used as the grid row index too, so this relies on grid row i showing
      // data[i]. Each selected row becomes one line: subject, trial, then the seven thresholds
      // from 125 Hz to 8000 Hz, all separated by commas.
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < data.Count; i++)
      {
        if (grid.SelectedRows.Contains(grid.Rows[i]))
        {
          ReatTestResult result = data[i];
          sb.Append(result.Subject);
          sb.Append(',');
          sb.Append(result.Trial);
          sb.Append(',');
          sb.Append(result.Frequency125HZ);
          sb.Append(',');
          sb.Append(result.Frequency250HZ);
          sb.Append(',');
          sb.Append(result.Frequency500HZ);
          sb.Append(',');
          sb.Append(result.Frequency1000HZ);
          sb.Append(',');
          sb.Append(result.Frequency2000HZ);
          sb.Append(',');
          sb.Append(result.Frequency4000HZ);
          sb.Append(',');
          sb.Append(result.Frequency8000HZ);
          sb.Append(Environment.NewLine);
        }
      }
      // When no row is selected the builder stays empty and the clipboard is left untouched.
      if (sb.Length > 0)
      {
        // The text goes on the clipboard as UTF-8 bytes in a stream under the CSV format. Passing
        // true to SetDataObject keeps the data on the clipboard after the application exits.
        MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(sb.ToString()));
        DataObject result = new DataObject();
        result.SetData(DataFormats.CommaSeparatedValue, true, stream);
        Clipboard.SetDataObject(result, true);
      }
    }
    private static void CopyGridData(DataGridView grid, Collection<MireTestResult> data)
    {
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < data.Count; i++)
      {
        if (grid.SelectedRows.Contains(grid.Rows[i]))
        {
          MireTestResult result = data[i];
          sb.Append(result.Subject);
          sb.Append(',');
          sb.Append(result.Trial);
          sb.Append(',');
          // MIRE lines carry one more column than REAT: DeviceOn written as 1 or 0 between trial
          // and the frequencies, giving ten fields per line.
          sb.Append(result.DeviceOn ? 1 : 0);
          sb.Append(',');
          sb.Append(result.Frequency125HZ);
          sb.Append(',');
          sb.Append(result.Frequency250HZ);
          sb.Append(',');
          sb.Append(result.Frequency500HZ);
          sb.Append(',');
          sb.Append(result.Frequency1000HZ);
          sb.Append(',');
          sb.Append(result.Frequency2000HZ);
          sb.Append(',');
          sb.Append(result.Frequency4000HZ);
          sb.Append(',');
          sb.Append(result.Frequency8000HZ);
          sb.Append(Environment.NewLine);
        }
      }
      if (sb.Length > 0)
      {
        MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(sb.ToString()));
        DataObject result = new DataObject();
        result.SetData(DataFormats.CommaSeparatedValue, true, stream);
        Clipboard.SetDataObject(result, true);
      }
    }
    private void handleFitToWindow(bool doFit)
    {
      // The full-size original is kept in Tag, and Image shows either a scaled copy, centred, or
      // the original at Normal size. With no Tag, the box is simply cleared.
      if (picImage.Tag != null)
      {
        if (doFit)
        {
          Image image = (Image)picImage.Tag;
          // The copy is sized by getScaledImageDimensions to the box's current client size,
          // keeping the aspect ratio.
          Size newSize = getScaledImageDimensions(image.Width, image.Height,
            picImage.Width, picImage.Height);

          Bitmap fittedImage = new Bitmap(image, newSize.Width, newSize.Height);

          // The earlier scaled copy is released; the original in Tag never is.
          if (picImage.Image != null && picImage.Image != image)
            picImage.Image.Dispose();
          picImage.Image = null;
          picImage.SizeMode = PictureBoxSizeMode.CenterImage;
          picImage.Image = fittedImage;
        }
        else
        {
          picImage.Image = null;
          picImage.SizeMode = PictureBoxSizeMode.Normal;
          picImage.Image = (Image)picImage.Tag;
        }
      }
      else
      {
        picImage.Image = null;
      }
    }
    private static Size getScaledImageDimensions(int currentImageWidth, int currentImageHeight,
      int desiredImageWidth, int desiredImageHeight)
    {
      // The smaller of the two ratios is used so that both dimensions fit, and 2 pixels are then
      // taken off each side. For example, 800x600 fitted into 400x400 gives ratios 0.5 and 0.667,
      // so the scale is 0.5 and the result is 398x298.
      Double scaleFactor = Math.Min((Double)desiredImageWidth / (Double)currentImageWidth,
        (Double)desiredImageHeight / (Double)currentImageHeight);
      return new Size((Int32)(currentImageWidth * scaleFactor - 2),
        (Int32)(currentImageHeight * scaleFactor - 2));
    }
    private void DoSplash()
    {
      // The splash stays up for a fixed two seconds while the calling thread sleeps, then it is
      // closed.
      SplashForm splash = new SplashForm();
      splash.Show();
      // Mono maps the window and paints it only while this thread handles its events.
      Application.DoEvents();
      splash.Update();
      Thread.Sleep(2000);
      splash.Close();
    }
    private bool ValidateProject()
    {
      // UpdateProject runs before Validate. The error keys are tested in a fixed order and only
      // the first match is reported; its tab is selected and the matching control is focused, so
      // the user fixes one error at a time.
      UpdateProject();
      Dictionary<string, string> errors = mProject.Validate();
      if (errors.ContainsKey("DeviceName"))
      {
        TabControl1.SelectedTab = tabGeneral;
        ValidationMessage(errors["DeviceName"]);
        txtName.Focus();
        return false;
      }
      else if (errors.ContainsKey("DeviceModel"))
      {
        TabControl1.SelectedTab = tabGeneral;
        ValidationMessage(errors["DeviceModel"]);
        txtModel.Focus();
        return false;
      }
      else if (errors.ContainsKey("DeviceType"))
      {
        TabControl1.SelectedTab = tabGeneral;
        ValidationMessage(errors["DeviceType"]);
        grpDeviceForm.Focus();
        return false;
      }
      else if (errors.ContainsKey("AttenuationFeatures"))
      {
        TabControl1.SelectedTab = tabGeneral;
        ValidationMessage(errors["AttenuationFeatures"]);
        cbPassiveLinear.Focus();
        return false;
      }
      else if (errors.ContainsKey("Manufacturer"))
      {
        TabControl1.SelectedTab = tabGeneral;
        ValidationMessage(errors["Manufacturer"]);
        txtManufacturer.Focus();
        return false;
      }
      else if (errors.ContainsKey("Address1"))
      {
        TabControl1.SelectedTab = tabGeneral;
        ValidationMessage(errors["Address1"]);
        txtAddress1.Focus();
        return false;
      }
      else if (errors.ContainsKey("Address2"))
      {
        TabControl1.SelectedTab = tabGeneral;
        ValidationMessage(errors["Address2"]);
        txtAddress2.Focus();
        return false;
      }
      else if (errors.ContainsKey("Country"))
      {
        TabControl1.SelectedTab = tabGeneral;
        ValidationMessage(errors["Country"]);
        cbCountry.Focus();
        return false;
      }
      else if (errors.ContainsKey("City"))
      {
        TabControl1.SelectedTab = tabGeneral;
        ValidationMessage(errors["City"]);
        txtCity.Focus();
        return false;
      }
      else if (errors.ContainsKey("State"))
      {
        TabControl1.SelectedTab = tabGeneral;
        ValidationMessage(errors["State"]);
        cbState.Focus();
        return false;
      }
      else if (errors.ContainsKey("ZipPostal"))
      {
        TabControl1.SelectedTab = tabGeneral;
        ValidationMessage(errors["ZipPostal"]);
        txtZip.Focus();
        return false;
      }
      else if (errors.ContainsKey("TestNumber"))
      {
        TabControl1.SelectedTab = tabREAT;
        ValidationMessage(errors["TestNumber"]);
        txtTest.Focus();
        return false;
      }
      else if (errors.ContainsKey("TestSubjectCount"))
      {
        TabControl1.SelectedTab = tabREAT;
        ValidationMessage(errors["TestSubjectCount"]);
        nTestSubjects.Focus();
        return false;
      }
      else if (errors.ContainsKey("ReatTrialCount"))
      {
        TabControl1.SelectedTab = tabREAT;
        ValidationMessage(errors["ReatTrialCount"]);
        nReatTrialsPerSubject.Focus();
        return false;
      }
      else if (errors.ContainsKey("MireTrialCount"))
      {
        TabControl1.SelectedTab = tabMIRE;
        ValidationMessage(errors["MireTrialCount"]);
        nMireTrialsPerSubject.Focus();
        return false;
      }
      else if (errors.ContainsKey("TestLab"))
      {
        TabControl1.SelectedTab = tabREAT;
        ValidationMessage(errors["TestLab"]);
        txtTestLab.Focus();
        return false;
      }
      else if (errors.ContainsKey("ReatData"))
      {
        TabControl1.SelectedTab = tabREAT;
        ValidationMessage(errors["ReatData"]);
        return false;
      }
      else if (errors.ContainsKey("MireData"))
      {
        TabControl1.SelectedTab = tabMIRE;
        ValidationMessage(errors["MireData"]);
        return false;
      }
      else if (errors.Count > 0)
      {
        // Keys not handled above fall through to here; the loop shows only the first message in
        // the dictionary's enumeration order and then stops.
        foreach (String message in errors.Values)
        {
          ValidationMessage(message);
          break;
        }
        return false;
      }

      return true;
    }
    private static void ValidationMessage(string message)
    {
      MessageBox.Show(message, "HPDCalc validation error", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
    private bool HasReatTest()
    {
      // REAT depends only on its checklist entry. MIRE and Impulse below also require their device
      // features, so a test counts only while its feature allows it.
      return cbTests.CheckedItems.Contains("REAT");
    }
    private bool CanHaveMireTest()
    {
      // MIRE is possible when any of active noise reduction, hearing enhancement or electronic is
      // checked. Impulse is possible only with passive nonlinear.
      return cbActiveNoiseReduction.Checked || cbHearingEnhancement.Checked
        || cbElectronic.Checked;
    }
    private bool HasMireTest()
    {
      if (CanHaveMireTest())
        return cbTests.CheckedItems.Contains("MIRE");
      return false;
    }
    private bool CanHaveImpulseTest()
    {
      return cbPassiveNonlinear.Checked;
    }
    private bool HasImpulseTest()
    {
      if (CanHaveImpulseTest())
        return cbTests.CheckedItems.Contains("Impulse");
      return false;
    }

    static private void LoadOneFile(object context)
    {
      // The file named by mCurrentImpulseFile is opened from the test's import folder and
      // analysed. Each of the three channels then gets a label with its peak in N0 format (123.6
      // shows as "124") and a SignalGraph on its own picture box.
      MainForm form = context as MainForm;

      try
      {
        ImpulseTestResult result = ImpulseTestResult.Open(Path.Combine(form.mImpulseTest.ImportFolder, form.mCurrentImpulseFile.FileName));
        ImpulseRatingEngine.AnalyzeImpulseResult(result);

        ChannelData atf = result.GetChannel(ChannelPosition.AtfLeftEar);
        form.SetSignalLabel(form.lblAtfLeftChannel, String.Format("ATF Left (Peak = {0:N0} dB)", atf.ActualPeak));
        form.mAtfLeftSignal = new SignalGraph(form.picAtfLeftChannel, result, atf);

        atf = result.GetChannel(ChannelPosition.AtfRightEar);
        form.SetSignalLabel(form.lblAtfRightChannel, String.Format("ATF Right (Peak = {0:N0} dB)", atf.ActualPeak));
        form.mAtfRightSignal = new SignalGraph(form.picAtfRightChannel, result, atf);

        ChannelData ff = result.GetChannel(ChannelPosition.FreeField);
        form.SetSignalLabel(form.lblFreeFieldChannel, String.Format("Free Field (Peak = {0:N0} dB)", ff.ActualPeak));
        form.mFreeFieldSignal = new SignalGraph(form.picFreeFieldChannel, result, ff);
      }
      catch (Exception e)
      {
        // Any failure clears all three graphs, including any already built, and invalidates the
        // boxes so they repaint without a signal before the error is shown.
        form.mAtfLeftSignal = null;
        form.mAtfRightSignal = null;
        form.mFreeFieldSignal = null;
        form.picAtfLeftChannel.Invalidate();
        form.picAtfRightChannel.Invalidate();
        form.picFreeFieldChannel.Invalidate();
        MessageBox.Show("The selected data file could not be opened due to the following error: \r\n\r\n" + e.Message, "Data File Unavailable", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    private void SetSignalLabel(Label label, string text)
    {
      // InvokeRequired is true when this runs off the label's thread. Invoke then calls this same
      // method on the UI thread and waits; there InvokeRequired is false, so the text is set and
      // DoEvents lets the label repaint during a long load.
      if (label.InvokeRequired)
      {
        SetSignalLabelCallback callback = new SetSignalLabelCallback(SetSignalLabel);
        Invoke(callback, label, text);
      }
      else
      {
        label.Text = text;
        Application.DoEvents();
      }
    }
    private void StopGraphZoom(int x, int y)
    {
      // Drawing the same reversible frame a second time erases it, so the last frame is removed
      // before zooming between the anchor X and the last X. If the mouse never moved (ptLast.X is
      // -1), the zoom is dropped. All points go back to the -1 sentinel.
      if (graphZoom != null)
      {
        if (ptLast.X != -1)
        {
          DrawGraphZoom(ptOriginal, ptLast);
          graphZoom.Zoom(ptOriginal.X, ptLast.X);
        }

        graphZoom = null;

        ptLast.X = -1;
        ptLast.Y = -1;
        ptOriginal.X = -1;
        ptOriginal.Y = -1;
      }
    }
    private void MoveGraphZoom(int x, int y)
    {
      // The frame on screen is first erased by redrawing it at ptLast, then drawn at the new
      // point, which becomes ptLast. This keeps exactly one frame visible.
      Point move = new Point(x, y);
      if (graphZoom != null)
      {
        if (ptLast.X != -1)
        {
          DrawGraphZoom(ptOriginal, ptLast);
        }

        ptLast = move;
        DrawGraphZoom(ptOriginal, move);
      }
    }
    private void DrawGraphZoom(Point p1, Point p2)
    {
      Rectangle r = new Rectangle();

      // The frame always spans the graph's full height whatever the mouse Y is. Points are
      // converted to screen coordinates because DrawReversibleFrame draws on the screen.
      p1.Y = 0;
      p2.Y = graphZoom.PictureBox.Height;

      p1 = graphZoom.PictureBox.PointToScreen(p1);
      p2 = graphZoom.PictureBox.PointToScreen(p2);
      // The edges are ordered so that width and height are never negative, for example p1.X 200
      // and p2.X 120 give X 120 and Width 80.
      if (p1.X < p2.X)
      {
        r.X = p1.X;
        r.Width = p2.X - p1.X;
      }
      else
      {
        r.X = p2.X;
        r.Width = p1.X - p2.X;
      }

      if (p1.Y < p2.Y)
      {
        r.Y = p1.Y;
        r.Height = p2.Y - p1.Y;
      }
      else
      {
        r.Y = p2.Y;
        r.Height = p1.Y - p2.Y;
      }

      ControlPaint.DrawReversibleFrame(r, Color.Red, FrameStyle.Dashed);
    }
    private void StartGraphZoom(SignalGraph graph, int x, int y)
    {
      // Only the anchor is recorded; ptLast at -1 marks that no frame has been drawn yet.
      graphZoom = graph;
      ptOriginal.X = x;
      ptOriginal.Y = y;
      ptLast.X = -1;
      ptLast.Y = -1;
    }

    /*********************/
    /*  EVENT HANDLERS   */
    /*********************/

    private void rbEarmuff_CheckedChanged(object sender, EventArgs e)
    {
      // CheckedChanged fires both for the button being cleared and for the one being checked, so
      // acting only when Checked is true runs UpdateUI once per switch.
      if (rbEarmuff.Checked)
        UpdateUI();
    }
    private void rbEarplug_CheckedChanged(object sender, EventArgs e)
    {
      if (rbEarplug.Checked)
        UpdateUI();
    }
    private void rbBanded_CheckedChanged(object sender, EventArgs e)
    {
      if (rbBanded.Checked)
        UpdateUI();
    }
    private void rbHelmet_CheckedChanged(object sender, EventArgs e)
    {
      if (rbHelmet.Checked)
        UpdateUI();
    }
    private void rbCustomManufactured_CheckedChanged(object sender, EventArgs e)
    {
      if (rbCustomManufactured.Checked)
        UpdateUI();
    }
    private void miAbout_Click(object sender, EventArgs e)
    {
      AboutForm form = new AboutForm();
      form.ShowDialog();
    }
    private void miUndo_Click(object sender, EventArgs e)
    {
      // The edit commands act only when the focused control is a TextBox; otherwise they do
      // nothing.
      TextBox tb = this.ActiveControl as TextBox;
      if (tb != null)
      {
        tb.Undo();
      }
    }
    private void miRedo_Click(object sender, EventArgs e)
    {
      TextBox tb = this.ActiveControl as TextBox;
      if (tb != null)
      {
        tb.Undo();
      }
    }
    private void nTestSubjects_ValueChanged(object sender, EventArgs e)
    {
      // The subject count is shared by REAT and MIRE. Data is resized only when the trial count is
      // also nonzero, and UpdateUI then shows or hides the tabs and the import entries.
      mReatTest.SubjectCount = Convert.ToInt32(nTestSubjects.Value);
      if (mMireTest != null)
      {
        mMireTest.SubjectCount = Convert.ToInt32(nTestSubjects.Value);
      }
      if (nTestSubjects.Value > 0)
      {
        if (mReatTest != null && mReatTest.TrialCount > 0)
        {
          resizeReatData();
        }
        if (mMireTest != null && mMireTest.TrialCount > 0)
        {
          resizeMireData();
        }
      }
      UpdateUI();
    }
    private void nReatTrialsPerSubject_ValueChanged(object sender, EventArgs e)
    {
      mReatTest.TrialCount = Convert.ToInt32(nReatTrialsPerSubject.Value);
      // The REAT data is resized only when both the subject count and the trial count are
      // positive.
      if (mReatTest.SubjectCount > 0 && mReatTest.TrialCount > 0)
      {
        resizeReatData();
      }
      UpdateUI();
    }
    private void barMain_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
    {
      // The Import and Help buttons act on whichever tab is selected. Import does nothing on the
      // General or Features tab.
      if (e.Button == btnSave)
      {
        SaveProject();
      }
      else if (e.Button == btnOpen)
      {
        LoadProject();
      }
      else if (e.Button == btnImport)
      {
        if (TabControl1.SelectedTab == tabREAT)
        {
          ImportReatData();
        }
        else if (TabControl1.SelectedTab == tabMIRE)
        {
          ImportMireData();
        }
        else if (TabControl1.SelectedTab == tabImpulse)
        {
          ImportImpulseData();
        }
      }
      else if (e.Button == btnHelp)
      {
        if (TabControl1.SelectedTab == tabREAT)
        {
          ShowHelpTopic("ReatDataTab.htm");
        }
        else if (TabControl1.SelectedTab == tabMIRE)
        {
          ShowHelpTopic("MireDataTab.htm");
        }
        else if (TabControl1.SelectedTab == tabImpulse)
        {
          ShowHelpTopic("ImpulseDataTab.htm");
        }
        else if(TabControl1.SelectedTab == tabFeatures)
        {
          ShowHelpTopic("FeaturesTab.htm");
        }
        else if (TabControl1.SelectedTab == tabGeneral)
        {
          ShowHelpTopic("GeneralTab.htm");
        }
        else
        {
          ShowHelpTopic("HowToRun.htm");
        }
      }
      else if (e.Button == btnNew)
      {
        NewProject();
      }
      else if (e.Button == btnReport)
      {
        GenerateReport();
      }
    }
    private void miSave_Click(object sender, EventArgs e)
    {
      SaveProject();
    }
    private void miOpen_Click(object sender, EventArgs e)
    {
      LoadProject();
    }
    private void miNew_Click(object sender, EventArgs e)
    {
      NewProject();
    }
    private void miClose_Click(object sender, EventArgs e)
    {
      CloseProject();
    }
    private void miExit_Click(object sender, EventArgs e)
    {
      this.Close();
    }
    private void miSaveAs_Click(object sender, EventArgs e)
    {
      // Cancel leaves mProjectPath unchanged. Otherwise the chosen file name is stored before
      // SaveProject runs.
      DialogResult result = dlgSaveProject.ShowDialog();
      if (result == DialogResult.Cancel)
      {
        return;
      }
      mProjectPath = dlgSaveProject.FileName;
      SaveProject();
    }
    private void miReport_Click(object sender, EventArgs e)
    {
      GenerateReport();
    }
    private void miImportREAT_Click(object sender, EventArgs e)
    {
      ImportReatData();
    }
    private void miImportMire_Click(object sender, EventArgs e)
    {
      ImportMireData();
    }
    private void miContents_Click(object sender, EventArgs e)
    {
      Help.ShowHelp(this, Application.StartupPath + "\\HpdCalc.chm", HelpNavigator.TableOfContents);
    }
    private void miSearch_Click(object sender, EventArgs e)
    {
      Help.ShowHelp(this, Application.StartupPath + "\\HpdCalc.chm", HelpNavigator.Find, "");
    }
    private void miIndex_Click(object sender, EventArgs e)
    {
      Help.ShowHelp(this, Application.StartupPath + "\\HpdCalc.chm", HelpNavigator.Index);
    }
    private void miCut_Click(object sender, EventArgs e)
    {
      TextBox tb = this.ActiveControl as TextBox;
      if (tb != null)
      {
        tb.Cut();
      }
    }
    private void miCopy_Click(object sender, EventArgs e)
    {
      // On the REAT or MIRE tab the selected grid rows go to the clipboard as CSV. After that, a
      // focused TextBox also performs its own Copy.
      if (TabControl1.SelectedTab == tabREAT)
      {
        CopyGridData(gridREAT, mReatTest.TestData);
      }
      else if (TabControl1.SelectedTab == tabMIRE)
      {
        CopyGridData(gridMire, mMireTest.TestData);
      }

      TextBox tb = this.ActiveControl as TextBox;
      if (tb != null)
      {
        tb.Copy();
      }
    }
    private void miPaste_Click(object sender, EventArgs e)
    {
      // Clipboard data in the "csv" format is read back as a MemoryStream and pasted into the grid
      // of the REAT or MIRE tab, and nowhere on any other tab. Without that data, a focused
      // TextBox pastes plain text instead.
      IDataObject dataObject = Clipboard.GetDataObject();
      object dataStream = dataObject.GetData("csv");

      if (dataStream != null)
      {
        StreamReader reader = null;
        try
        {
          reader = new StreamReader(dataStream as MemoryStream);
          if (TabControl1.SelectedTab == tabREAT)
          {
            PasteGridData(gridREAT, mReatTest, reader);
          }
          else if (TabControl1.SelectedTab == tabMIRE)
          {
            PasteGridData(gridMire, mMireTest, reader);
          }
        }
        finally
        {
          reader.Close();
        }
      }
      else
      {
        TextBox tb = this.ActiveControl as TextBox;
        if (tb != null)
        {
          tb.Paste();
        }
      }
    }
    private void lblName_Click(object sender, EventArgs e)
    {
      // Each label click moves the focus to the input beside it.
      this.txtName.Focus();
    }
    private void lblModel_Click(object sender, EventArgs e)
    {
      this.txtModel.Focus();
    }
    private void lblManufacturer_Click(object sender, EventArgs e)
    {
      this.txtManufacturer.Focus();
    }
    private void lblAddress_Click(object sender, EventArgs e)
    {
       this.txtAddress1.Focus();
    }
    private void lblCity_Click(object sender, EventArgs e)
    {
      this.txtCity.Focus();
    }
    private void lblState_Click(object sender, EventArgs e)
    {
      this.txtState.Focus();
    }
    private void lblCountry_Click(object sender, EventArgs e)
    {
      this.cbCountry.Focus();
    }
    private void lblZip_Click(object sender, EventArgs e)
    {
      this.txtZip.Focus();
    }
    private void lblTest_Click(object sender, EventArgs e)
    {
      this.txtTest.Focus();
    }
    private void lblTestDate_Click(object sender, EventArgs e)
    {
      this.dtTestDate.Focus();
    }
    private void lblTestSubjects_Click(object sender, EventArgs e)
    {
      this.nTestSubjects.Focus();
    }
    private void lblTrialsPerSubject_Click(object sender, EventArgs e)
    {
      this.nReatTrialsPerSubject.Focus();
    }
    private void lblTestLab_Click(object sender, EventArgs e)
    {
      this.txtTestLab.Focus();
    }
    private void miReportAs_Click(object sender, EventArgs e)
    {
      // ReportPath is cleared before GenerateReport runs, so the previously stored report path is
      // not reused.
      mProject.ReportPath = "";
      GenerateReport();
    }
    private void cbPassiveLinear_CheckedChanged(object sender, EventArgs e)
    {
      // Feature changes can make UpdateUI check or clear other feature boxes, which raises these
      // handlers again; mInsideUpdate ends those nested calls.
      UpdateUI();
    }
    private void cbPassiveNonlinear_CheckedChanged(object sender, EventArgs e)
    {
      UpdateUI();
    }
    private void cbActiveNoiseReduction_CheckedChanged(object sender, EventArgs e)
    {
      UpdateUI();
    }
    private void cbElectronic_CheckedChanged(object sender, EventArgs e)
    {
      UpdateUI();
    }
    private void cbHearingEnhancement_CheckedChanged(object sender, EventArgs e)
    {
      UpdateUI();
    }
    private void nMireTrialsPerSubject_ValueChanged(object sender, EventArgs e)
    {
      // With no MIRE test object the new value is ignored and UpdateUI is not called. Otherwise
      // the data is resized only when both counts are positive.
      if (mMireTest != null)
      {
        mMireTest.TrialCount = Convert.ToInt32(nMireTrialsPerSubject.Value);
        if (mMireTest.SubjectCount > 0 && mMireTest.TrialCount > 0)
        {
          resizeMireData();
        }
        UpdateUI();
      }
    }
  }
}
