/*
 * Builds the main window for editing a hearing protection device project and turning it into a
 * published report. LoadProject reads a project file, converting the older .nrrc format, and
 * BindProject copies the device, manufacturer, rating and test data into the form's controls. The
 * REAT and MIRE grids are bound directly to the test objects' collections, and resizeGrid keeps
 * those collections matching the subject and trial counts. populateFeatureTree builds the feature
 * tree from two embedded CSV resources and needs mFeatureMap, which BindProject sets.
 * StartProcessing and StopProcessing bracket long operations such as imports by locking the tabs
 * and menus and showing progress.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.ObjectModel;

using Norbetor.Dart.Hpd.ObjectModel;
using Siberix.Report;

namespace Norbetor.Dart.Hpd.Calculator {
    public partial class MainForm : Form {
        /// <summary>
        /// Designer container for components that need disposing with the form.
        /// </summary>
        private IContainer components = null;
		/// <summary>
		/// Path of the last opened project file; empty until LoadProject succeeds.
		/// </summary>
		private String mProjectPath = "";
        /// <summary>
        /// List bound to cbCountry; BindProject also uses it to look up the selected country for
        /// both country combos.
        /// </summary>
        private Collection<Country> mCountries = Country.CreateCountryList();
        /// <summary>
        /// Null until LoadProject runs, and most methods below read it without checking, so they
        /// need a loaded project.
        /// </summary>
        private HpdCalcProject mProject;
        /// <summary>
        /// The three test fields start as empty tests, and BindProject replaces them with the
        /// loaded project's tests when it has them.
        /// </summary>
        private ReatTest mReatTest = new ReatTest();
        private MireTest mMireTest = new MireTest();
        private ImpulseTest mImpulseTest = new ImpulseTest();
        /// <summary>
        /// Group code to feature code to Feature, built by Feature.CreateMap from the project's
        /// features; a feature counts as selected when its codes are present here.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, Feature>> mFeatureMap;
        /// <summary>
        /// Set to true only while LoadProject runs BindProject.
        /// </summary>
        private bool mInitializing;
        private bool mInsideUpdate;
        private SignalGraph graphZoom;
        private Point ptLast;
        private Point ptOriginal;
        private SignalGraph mFreeFieldSignal;
        private SignalGraph mAtfLeftSignal;
        private SignalGraph mAtfRightSignal;
        private System.Collections.Queue mInputQueue;
        private System.Collections.Queue mOutputQueue;
        private ImpulseTestResult mCurrentImpulseFile;
        private System.Threading.Thread mSplashThread;
        private int mOriginalHeight, mOriginalWidth, mOriginalMainWidth;
        private int mImpulseFirstColumnWidth, mImpulseSecondColumnWidth, mImpulseSecondColumnLeft, mImpulseSecondColumnInputLeft;
        private int mImpulseThirdColumnLeft, mImpulseThirdColumnInputLeft, mImpulseGraphHeight, mImpulseFirstGridHeight;
        private int mImpulseSecondGridHeight, mImpulseSecondGridTop, mImpulseSecondGridLabelTop, mImpulseSecondGraphTop;
        private int mImpulseSecondGraphLabelTop, mImpulseThirdGraphTop, mImpulseThirdGraphLabelTop, mImpulseTestFileFilterTop;
        private int mImpulseProgressBarWidth, mImpulseStatusLabelWidth;

        public MainForm() {
            InitializeComponent();
            // The three channel previews start with no image.
            picFreeFieldChannel.Image = null;
            picAtfLeftChannel.Image = null;
            picAtfRightChannel.Image = null;

            // reset the state of the form controls.
            StopProcessing();

            // Index 0 means all files and index n means set n; with nCalibrationSets at 3 the
            // items are All Files, Set 1, Set 2 and Set 3, built from the control's value at
            // startup.
            mCalibrationSetFilter.Items.Clear();
            mCalibrationSetFilter.Items.Add("All Files");
            for (int i = 1; i <= nCalibrationSets.Value; ++i) {
                mCalibrationSetFilter.Items.Add("Set " + i.ToString());
            }
            mCalibrationSetFilter.SelectedIndex = 0;
            
            mTestLevelFilter.SelectedIndex = 0;

            // Set the bindings on the grids
            gridREAT.AutoGenerateColumns = false;
            // With AutoGenerateColumns off, binding a collection fills only the designer's columns
            // rather than adding one per public property.
            gridMire.AutoGenerateColumns = false;
            gridCalibrationFiles.AutoGenerateColumns = false;
            gridTestFiles.AutoGenerateColumns = false;

            // Populate the country lists
            cbCountry.DisplayMember = "Name";
            // DisplayMember and ValueMember are set before DataSource, so the combo shows Name and
            // SelectedValue yields Code from the first binding.
            cbCountry.ValueMember = "Code";
            cbCountry.DataSource = mCountries;
            
            cbCountryOfManufacture.DisplayMember = "Name";
            cbCountryOfManufacture.ValueMember = "Code";
            // A second list instance keeps this combo's selection independent; two combos bound to
            // the same list would share one position through the form's BindingContext.
            cbCountryOfManufacture.DataSource = Country.CreateCountryList();

            // copy all of the tooltips to the labels for the manufacturer
            toolTips.SetToolTip(lblName, toolTips.GetToolTip(txtName));
            // Each label gets its field's tooltip, so hovering either one shows the same help
            // text.
            toolTips.SetToolTip(lblModel, toolTips.GetToolTip(txtModel));
            toolTips.SetToolTip(lblManufacturer, toolTips.GetToolTip(txtManufacturer));
            toolTips.SetToolTip(lblAddress, toolTips.GetToolTip(txtAddress1));
            toolTips.SetToolTip(lblCity, toolTips.GetToolTip(txtCity));
            toolTips.SetToolTip(lblState, toolTips.GetToolTip(txtState));
            toolTips.SetToolTip(lblZip, toolTips.GetToolTip(txtZip));
            toolTips.SetToolTip(lblCountry, toolTips.GetToolTip(cbCountry));

            // Copy all the tooltips to the labels for the test
            toolTips.SetToolTip(lblTest, toolTips.GetToolTip(txtTest));
            toolTips.SetToolTip(lblTestDate, toolTips.GetToolTip(dtTestDate));

            toolTips.SetToolTip(lblTestSubjects, toolTips.GetToolTip(nTestSubjects));
            // A NumericUpDown is made of child controls that take the mouse, so each child needs
            // the tooltip as well.
            foreach (Control control in nTestSubjects.Controls)
                toolTips.SetToolTip(control, toolTips.GetToolTip(nTestSubjects));

            toolTips.SetToolTip(lblWebsite, toolTips.GetToolTip(txtWebsite));
            toolTips.SetToolTip(lblReatTrialsPerSubject, toolTips.GetToolTip(nReatTrialsPerSubject));
            foreach (Control control in nReatTrialsPerSubject.Controls)
                toolTips.SetToolTip(control, toolTips.GetToolTip(nReatTrialsPerSubject));

            toolTips.SetToolTip(lblMireTrialsPerSubject, toolTips.GetToolTip(nMireTrialsPerSubject));
            foreach (Control control in nMireTrialsPerSubject.Controls)
                toolTips.SetToolTip(control, toolTips.GetToolTip(nMireTrialsPerSubject));
            toolTips.SetToolTip(lblTestLab, toolTips.GetToolTip(txtTestLab));

            // update the UI
            UpdateUI();
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for COM-based parts
        /// such as the file dialogs.
        /// </summary>
        [STAThread]
        public static int Main() {
            Application.EnableVisualStyles();
            Application.DoEvents();
            Application.Run(new MainForm());
            return 0;
        }

        /// <summary>
        /// populateFeatureTree turns each doubled quote into "|" before matching, so this method
        /// undoes that step: the CSV field "Say ""hi""" becomes "Say |hi|", matches as one token,
        /// and comes back as Say "hi". Any literal "|" in the data also turns into a quote.
        /// </summary>
        private String Unquote(String value) {
            // strip the quotes and return
            if (value.StartsWith("\"") && value.EndsWith("\"") && value.Length >= 2) {
                return value.Substring(1, value.Length - 2).Replace("|", "\"");
            } else {
                return value.Replace("|", "\"");
            }
        }

        /// <summary>
        /// Rebuilds treeFeatures from the embedded FeatureGroups.csv and Features.csv resources. It
        /// adds only the features that FeatureValid accepts for the current device options, and it
        /// ticks a feature when mFeatureMap contains it.
        /// </summary>
        private void populateFeatureTree() {
            // employ a regular expression for parsing lines from a CSV file
			String pattern = "\"[^\"\\r\\n]*\"|'[^'\\r\\n]*'|[^,\\r\\n]+";
            Regex expression = new Regex(pattern);

            treeFeatures.Nodes.Clear();
            StreamReader reader = null;
            try {
                Assembly assembly = Assembly.GetExecutingAssembly();

                // open the FeatureGroup file for processing
                reader = new StreamReader(assembly.GetManifestResourceStream("Norbetor.Dart.Hpd.Calculator.FeatureGroups.csv"));

                // read each line in the file
                String line;
                Match match;
                FeatureGroup featureGroup;
                TreeNode groupNode;
                while (!reader.EndOfStream) {
                    // The doubled quote is CSV's escaped quote, and swapping it for "|" keeps the
                    // quoted-field pattern from ending early.
                    line = reader.ReadLine().Replace("\"\"", "|");
                    match = expression.Match(line);
                    
                    // parse feature group
                    featureGroup = new FeatureGroup();
                    // Group columns, in order: Code, Name, Description, MutuallyExclusive,
                    // Visible. A missing column gives an unsuccessful match with an empty Value,
                    // which reads as an empty string or false.
                    if (match.Success) {
                        featureGroup.Code = Unquote(match.Value);
                        match = match.NextMatch();
                        featureGroup.Name = Unquote(match.Value);
                        match = match.NextMatch();
                        featureGroup.Description = Unquote(match.Value);
                        match = match.NextMatch();
                        featureGroup.MutuallyExclusive = convertToBool(match.Value);
                        match = match.NextMatch();
                        featureGroup.Visible = convertToBool(match.Value);

                        // process the groups that are not passive or active attenuation separately
                        if (featureGroup.Code != "DeviceType"
                            && featureGroup.Code != "Attenuation"
                            && featureGroup.Code != "NoiseReduction") {
                            // create a new tree node
                            groupNode = new TreeNode(featureGroup.Name);
                            groupNode.ToolTipText = featureGroup.Description;
                            groupNode.Tag = featureGroup;
                            // Node Name is the group code, so Nodes[code], ContainsKey and
                            // RemoveByKey can find it by code.
                            groupNode.Name = featureGroup.Code;

                            // add it to the tree
                            treeFeatures.Nodes.Add(groupNode);
                        }
                    }
                }

                // Put the miscellaneous group back at the end
                TreeNode miscNode = treeFeatures.Nodes["OtherFeatures"];
                treeFeatures.Nodes.RemoveByKey("OtherFeatures");
                treeFeatures.Nodes.Add(miscNode);

                // open the features file
                reader.Close();
                reader = new StreamReader(assembly.GetManifestResourceStream("Norbetor.Dart.Hpd.Calculator.Features.csv"));

                // read each line in the file
                while (!reader.EndOfStream) {
                    line = reader.ReadLine().Replace("\"\"", "|");
                    match = expression.Match(line);

                    // parse the feature
                    Feature feature = new Feature();
                    // Feature columns: Code, GroupCode, Name, Description, then eight 0/1 flags in
                    // the order EarmuffOnly, EarplugOnly, BandedOnly, CustomOnly, HelmetOnly,
                    // ElectronicOnly, Restricted, Visible.
                    if (match.Success) {
                        feature.Code = Unquote(match.Value);
                        match = match.NextMatch();
                        feature.GroupCode = Unquote(match.Value);
                        match = match.NextMatch();
                        feature.Name = Unquote(match.Value);
                        match = match.NextMatch();
                        feature.Description = Unquote(match.Value);
                        match = match.NextMatch();
                        feature.EarmuffOnly = convertToBool(match.Value);
                        match = match.NextMatch();
                        feature.EarplugOnly = convertToBool(match.Value);
                        match = match.NextMatch();
                        feature.BandedOnly = convertToBool(match.Value);
                        match = match.NextMatch();
                        feature.CustomOnly = convertToBool(match.Value);
                        match = match.NextMatch();
                        feature.HelmetOnly = convertToBool(match.Value);
                        match = match.NextMatch();
                        feature.ElectronicOnly = convertToBool(match.Value);
						match = match.NextMatch();
						feature.Restricted = convertToBool(match.Value);
                        match = match.NextMatch();
                        feature.Visible = convertToBool(match.Value);
                        
                        // create a tree node and add it to the existing tree
                        if (treeFeatures.Nodes.ContainsKey(feature.GroupCode)
							&& FeatureValid(feature)) {
                            TreeNode node = new TreeNode(feature.Name);
                            node.ToolTipText = feature.Description;
                            node.Tag = feature;
                            node.Name = feature.Code;
                            treeFeatures.Nodes[feature.GroupCode].Nodes.Add(node);

                            // determine if feature is checked
                            node.Checked = true;
                            if (!mFeatureMap.ContainsKey(feature.GroupCode) || !mFeatureMap[feature.GroupCode].ContainsKey(feature.Code)) {
                                node.Checked = false;
                            }
                        }
                    }
                }

                // prune any empty folders from the list
                for (int i = treeFeatures.Nodes.Count-1; i >= 0; --i) {
                    TreeNode node = treeFeatures.Nodes[i];
                    if (node.Nodes.Count == 0) {
                        treeFeatures.Nodes.RemoveAt(i);
                    }
                }

                // Expand the tree
                treeFeatures.ExpandAll();
			} finally {
                if (reader != null) {
                    reader.Close();
                }
            }
        }

		/// <summary>
		/// An unrestricted feature is always valid. A restricted electronic feature also needs
		/// hearing enhancement checked. Then the first device-type flag that matches the selected
		/// radio button makes the feature valid. For example, EarplugOnly plus HelmetOnly with
		/// Helmet selected returns true, but with Earmuff selected it counts 2 restrictions and
		/// returns false. A restricted feature with no device flags is valid.
		/// </summary>
		private Boolean FeatureValid( Feature feature ) {
			if ( feature.Restricted ) {
				// electronic features only apply to hearing enhancement devices
				if ( feature.ElectronicOnly && !cbHearingEnhancement.Checked ) {
					return false;
				}

				// the feature must apply to the selected device type
				int restrictions = 0;
				if ( feature.EarmuffOnly ) {
					if ( rbEarmuff.Checked ) {
						return true;
					}
					++restrictions;
				}
				if ( feature.EarplugOnly ) {
					if ( rbEarplug.Checked ) {
						return true;
					}
					++restrictions;
				}
				if ( feature.BandedOnly ) {
					if ( rbBanded.Checked ) {
						return true;
					}
					++restrictions;
				}
				if ( feature.HelmetOnly ) {
					if ( rbHelmet.Checked ) {
						return true;
					}
					++restrictions;
				}
				if ( feature.CustomOnly ) {
					if ( rbCustomManufactured.Checked ) {
						return true;
					}
					++restrictions;
				}
				if ( restrictions > 0 ) {
					return false;
				}
			}
			return true;
		}

		private Boolean convertToBool( String value ) {
			// Only the exact text "1" is true; "true", " 1" and an empty string are all false.
			return value == "1";
		}

		private void resizeReatData() {
			// A test with no data gets an empty collection, so resizeGrid always has a list to
			// fill.
			if (mReatTest.TestData == null) {
				mReatTest.TestData = new Collection<ReatTestResult>();
			}
			resizeGrid(gridREAT, mReatTest.TestData, mReatTest.TrialCount, mReatTest.SubjectCount);
		}

		private void resizeMireData() {
			if (mMireTest.TestData == null) {
				mMireTest.TestData = new Collection<MireTestResult>();
			}
			resizeGrid(gridMire, mMireTest.TestData, mMireTest.TrialCount, mMireTest.SubjectCount);
		}

		/// <summary>
		/// Rows are stored subject-major at index (subject-1)*trialCount + (trial-1). Growing 2
		/// subjects by 2 trials to 3 trials puts subject 1 trial 3 at index 2, which moves subject
		/// 2's rows to indexes 3 and 4, and then puts subject 2 trial 3 at index 5.
		/// </summary>
		private void resizeGrid(DataGridView grid, Collection<ReatTestResult> data, int trialCount, int subjectCount) {
			// The grid is detached while rows are removed and inserted and then rebound to the
			// finished list.
			grid.DataSource = null;

			// delete and rows that exceed the trial count
			int maxSubject = 0, maxTrial = 0;
			// The loop runs backwards so RemoveAt keeps unvisited indexes valid; the largest
			// subject and trial seen decide which rows the next loop treats as new.
			for ( int i = data.Count-1; i >= 0; --i ) {
				ReatTestResult result = data[ i ];
				if ( result.Subject > subjectCount || result.Trial > trialCount ) {
					data.RemoveAt( i );
				}
				if ( result.Subject > maxSubject ) maxSubject = result.Subject;
				if ( result.Trial > maxTrial ) maxTrial = result.Trial;
			}

			// fill in missing rows
			for ( int subject = 1; subject <= subjectCount; ++subject ) {
				for ( int trial = 1; trial <= trialCount; ++trial ) {
					if ( subject > maxSubject || trial > maxTrial ) {					
						ReatTestResult result = new ReatTestResult( subject, trial );
						data.Insert( ( subject - 1 ) * trialCount + trial - 1, result );
					}
				}
			}

			grid.DataSource = data;
		}

		/// <summary>
		/// Holds two blocks in the same subject-major order: right-ear rows first (ear 0), then
		/// left-ear rows offset by subjectCount*trialCount. With 2 subjects and 2 trials, left
		/// subject 1 trial 1 goes at index 4.
		/// </summary>
		private void resizeGrid(DataGridView grid, Collection<MireTestResult> data, int trialCount, int subjectCount) {
			grid.DataSource = null;

			// delete and rows that exceed the trial count
			int maxSubject = 0, maxTrial = 0;
			// Removal and the max tracking here ignore which ear a row belongs to.
			for ( int i = data.Count-1; i >= 0; --i ) {
				MireTestResult result = data[ i ];
				if ( result.Subject > subjectCount || result.Trial > trialCount ) {
					data.RemoveAt( i );
				}
				if ( result.Subject > maxSubject ) maxSubject = result.Subject;
				if ( result.Trial > maxTrial ) maxTrial = result.Trial;
			}

			// fill in missing rows
			for ( int ear = 0; ear < 2; ++ear ) {
				Boolean isLeft = ( ear == 1 );
				for ( int subject = 1; subject <= subjectCount; ++subject ) {
					for ( int trial = 1; trial <= trialCount; ++trial ) {
						if ( subject > maxSubject || trial > maxTrial ) {
							MireTestResult result = new MireTestResult( subject, trial, isLeft );
							data.Insert( ( subject - 1 ) * trialCount + trial - 1 + ( isLeft ? subjectCount * trialCount : 0 ), result );
						}
					}
				}
			}

			grid.DataSource = data;
		}

		/// <summary>
		/// Matches the exact runtime type, so tests of a derived type stay in the list; iterating
		/// backwards keeps RemoveAt from skipping entries.
		/// </summary>
		private void RemoveTests( Type testType ) {
			for ( int i = mProject.Device.Tests.Count - 1; i >= 0; --i ) {
				DeviceTest test = mProject.Device.Tests[ i ];
				if ( test.GetType() == testType ) {
					mProject.Device.Tests.RemoveAt( i );
				}
			}
		}

		/// <summary>
		/// Validates and saves the project, publishes the report to ReportPath, and then opens it
		/// with the shell. The user is asked for a path when ReportPath is empty or names a file
		/// that no longer exists.
		/// </summary>
		private void GenerateReport() {
			if ( !ValidateProject() ) return;

			// prompt to confirm the location at which to save the report
			DialogResult result;
			if ( mProject.ReportPath == null || mProject.ReportPath.Length == 0 || !File.Exists( mProject.ReportPath ) ) {
				result = dlgSaveReport.ShowDialog();
				if ( result == DialogResult.Cancel ) {
					return;
				}
				mProject.ReportPath = dlgSaveReport.FileName;
			}
			SaveProject();

			// Create a temporary folder in which to write the report
			String tempFile = Path.GetTempFileName();
			File.Delete( tempFile );
			Directory.CreateDirectory( tempFile );

			// Create the report
			Report report = ReportEngine.CreateReport( mProject, tempFile );
			try {
				report.Publish( mProject.ReportPath );

				// Close and flush the report.
                // releasing any resources from the publishing process.
                report = null;
                GC.Collect();

				// Open the report for user inspection
                Process process = new Process();
                process.EnableRaisingEvents = false;
                process.StartInfo.FileName = mProject.ReportPath;
                // Shell execution opens the report with whatever application is associated with
                // its file type.
                process.StartInfo.UseShellExecute = true;
				process.Start();
            } catch (System.ComponentModel.Win32Exception ex) {
                // Native error 1155 gets a message about installing a viewer instead of the
                // exception text; other Win32 and IO failures show the exception message. Any
                // other exception passes on after the cleanup below.
                if (ex.NativeErrorCode == 1155) {
                    MessageBox.Show("You must install Adobe Acrobat Reader in order to view the report.\r\nVisit www.adobe.com for free download.", "Unable to View Report", MessageBoxButtons.OK, MessageBoxIcon.Information);
                } else {
                    MessageBox.Show(ex.Message, "Error Generating Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
			} catch ( System.IO.IOException ex ) {
                MessageBox.Show( ex.Message, "Error Generating Report", MessageBoxButtons.OK, MessageBoxIcon.Error );
			} finally {
				// remove temporary report content
				try {
					// Errors during cleanup are ignored, so a locked temp file never hides the
					// report result.
					Directory.Delete( tempFile, true );
				} catch ( System.Exception ) {}
			}
		}

		private void LoadProject() {
			// Open the project
			DialogResult result = dlgOpenProject.ShowDialog();
			if ( result == DialogResult.Cancel ) {
				return;
			}

            // bind the loaded project
            mProjectPath = dlgOpenProject.FileName;
            // The extension check ignores case; a legacy .nrrc project is converted into a new
            // project that carries only the converted device.
            if ( mProjectPath.ToLower().EndsWith( ".nrrc" ) ) {
                NrrCalcProject oldProject = NrrCalcProject.Load( mProjectPath );
                mProject = new HpdCalcProject();
                mProject.Device = oldProject.ToDevice();
            } else {
                mProject = HpdCalcProject.Load( mProjectPath );
            }
			// mInitializing stays true only for the duration of BindProject.
			mInitializing = true;
            BindProject();
		    mInitializing = false;
		    UpdateUI();
		}
		
        // Binds the specified project to the user interface
        private void BindProject() {
            // Set the Features
            mFeatureMap = Feature.CreateMap( mProject.Device.Features );

            // Get a reference to each of the ratings
            BasicRating nrrRating = null;
            // When a project holds several ratings of one kind, the last one in the list wins.
            NoiseCancelRating ncr = null;
            ImpulseRating impulseRating = null;
            foreach ( Rating rating in mProject.Device.Ratings ) {
                if (rating as NoiseCancelRating != null) {
                    ncr = rating as NoiseCancelRating;
                } else if (rating as BasicRating != null) {
                    nrrRating = rating as BasicRating;
                } else if ( rating as ImpulseRating != null ) {
                    impulseRating = rating as ImpulseRating;
                }
            }
            // Get a reference to each of the tests
            mReatTest = new ReatTest();
            mMireTest = new MireTest();
			mImpulseTest = new ImpulseTest();
			foreach ( DeviceTest test in mProject.Device.Tests ) {
				if ( test as MireTest != null ) {
					mMireTest = test as MireTest;
                } else if ( test as ReatTest != null ) {
                    mReatTest = test as ReatTest;
				} else if ( test as ImpulseTest != null ) {
					mImpulseTest = test as ImpulseTest;
				}
			}

            // Restore the general info tab
            if ( TabControl1.TabPages.Count == 0 ) {
                // Puts the general tab back if every tab page has been removed.
                TabControl1.TabPages.Add( tabGeneral );
            }

            // Set Feature checkboxes
            cbPassiveLinear.Checked = mFeatureMap["Attenuation"].ContainsKey("PassiveLinear");
            cbPassiveNonlinear.Checked = mFeatureMap["Attenuation"].ContainsKey("PassiveNonlinear");
            cbActiveNoiseReduction.Checked = mFeatureMap["Attenuation"].ContainsKey("ActiveNoiseReduction");
            cbElectronic.Checked = mFeatureMap["Attenuation"].ContainsKey("Electronic");
            cbHearingEnhancement.Checked = mFeatureMap["Attenuation"].ContainsKey("HearingEnhancement");
            cbFlatFrequencyResponse.Checked = mFeatureMap["Attenuation"].ContainsKey("FlatFrequencyResponse");

            rbEarmuff.Checked = mFeatureMap["DeviceType"].ContainsKey("Earmuff");
            rbEarplug.Checked = mFeatureMap["DeviceType"].ContainsKey("Earplug");
            rbBanded.Checked = mFeatureMap["DeviceType"].ContainsKey("Banded");
            rbHelmet.Checked = mFeatureMap["DeviceType"].ContainsKey("Helmet");
            rbCustomManufactured.Checked = mFeatureMap["DeviceType"].ContainsKey("CustomManufactured");
            
            // Populate shared properties
            txtName.Text = mProject.Device.Name;
            txtModel.Text = mProject.Device.Model;

            if (mProject.Device.CountryOfManufacture != null) {
                // The country code is turned back into the matching Country object from
                // mCountries.
                cbCountryOfManufacture.SelectedItem = Country.GetCountry(mCountries, mProject.Device.CountryOfManufacture);
            } else {
                // for some reason the UI needs to set the value to -1 twice to display Select a Country properly
                cbCountryOfManufacture.SelectedIndex = -1;
                cbCountryOfManufacture.SelectedIndex = -1;
            }

            picImage.Tag = mProject.Device.DeviceImage;
            handleFitToWindow(true);

            txtManufacturer.Text = mProject.Device.Manufacturer.Name;
            txtAddress1.Text = mProject.Device.Manufacturer.Address1;
            txtAddress2.Text = mProject.Device.Manufacturer.Address2;
            txtCity.Text = mProject.Device.Manufacturer.City;
            txtZip.Text = mProject.Device.Manufacturer.ZipPostal;
            txtPhone.Text = mProject.Device.Manufacturer.PhoneNumber;

            if (mProject.Device.Manufacturer.Country != null) {
                cbCountry.SelectedItem = Country.GetCountry(mCountries, mProject.Device.Manufacturer.Country);
            } else {
                // for some reason the UI needs to set the value to -1 twice to display Select a Country properly
                cbCountry.SelectedIndex = -1;
                cbCountry.SelectedIndex = -1;
            }

            txtWebsite.Text = mProject.Device.Manufacturer.Website;

            // A null state clears both inputs. For US or CA the value is chosen from the state or
            // province list bound to cbState, and any other country shows it as free text in
            // txtState.
            if (mProject.Device.Manufacturer.StateProvince == null) {
                txtState.Text = "";
                cbState.SelectedItem = null;
            } else {
                if (mProject.Device.Manufacturer.Country != null && mProject.Device.Manufacturer.Country == "US") {
                    cbState.DataSource = StateProvince.CreateStateList();
                    cbState.SelectedIndex = StateProvince.GetStateProvinceIndex(cbState.DataSource as Collection<StateProvince>, mProject.Device.Manufacturer.StateProvince);
                } else if (mProject.Device.Manufacturer.Country != null && mProject.Device.Manufacturer.Country == "CA") {
                    cbState.DataSource = StateProvince.CreateProvinceList();
                    cbState.SelectedIndex = StateProvince.GetStateProvinceIndex(cbState.DataSource as Collection<StateProvince>, mProject.Device.Manufacturer.StateProvince);
                } else {
                    txtState.Text = mProject.Device.Manufacturer.StateProvince;
                }
            }

            // Populate the REAT rating test data
            if ( nrrRating != null ) {
                // These fields are set only when a basic rating exists; otherwise they keep
                // whatever the controls already held.
                txtTestLab.Text = nrrRating.Lab.Name;
                txtTest.Text = nrrRating.TestNumber;
                dtTestDate.Value = nrrRating.TestDate;
            }
            // Populate the REAT test data
            if ( mReatTest != null ) {
                nTestSubjects.Value = Convert.ToDecimal( mReatTest.SubjectCount );
                nReatTrialsPerSubject.Value = Convert.ToDecimal( mReatTest.TrialCount );
                // The grid is bound to the test's own collection, so grid edits change the project
                // directly.
                gridREAT.DataSource = mReatTest.TestData;
            }

            // Populate the MIRE rating test data
            if ( mMireTest != null ) {
                nMireTrialsPerSubject.Value = Convert.ToDecimal( mMireTest.TrialCount );
                gridMire.DataSource = mMireTest.TestData;
            }

            // Populate the Impulse rating test data
            if ( impulseRating != null ) {
                txtImpulseTestLab.Text = impulseRating.Lab.Name;
                txtImpulseTest.Text = impulseRating.TestNumber;
                dtImpulseTestDate.Value = impulseRating.TestDate;
            }
			if ( mImpulseTest != null ) {
				nSamples.Value = Convert.ToDecimal( mImpulseTest.SampleCount );
				nShots.Value = Convert.ToDecimal( mImpulseTest.TestShotCount );
				nCalibrationSets.Value = Convert.ToDecimal( mImpulseTest.CalibrationSetCount );
				nCalibrationShots.Value = Convert.ToDecimal( mImpulseTest.CalibrationShotCount );
				nInsertions.Value = Convert.ToDecimal( mImpulseTest.InsertionCount );

				// Bind grid
				BindingList<ImpulseTestResult> testSource = new BindingList<ImpulseTestResult>();
				foreach ( ImpulseTestResult result in mImpulseTest.TestData ) {
					testSource.Add( result );
				}

				BindingList<ImpulseTestResult> calibrationSource = new BindingList<ImpulseTestResult>();
				foreach ( ImpulseTestResult result in mImpulseTest.CalibrationData ) {
					calibrationSource.Add( result );
				}
				gridTestFiles.DataSource = testSource;
				gridCalibrationFiles.DataSource = calibrationSource;
			}
		}

		#region Processing status indicators

        /// <summary>
        /// Sets up a bar that fills from 0 to steps. Each IncrementProcessing adds one, so callers
        /// must not increment more than steps times, because the progress bar rejects values above
        /// Maximum.
        /// </summary>
        private void StartProcessing(String text, int steps) {
            StartProcessing( text );
            toolStripMainProgressBar.Value = 0;
            toolStripMainProgressBar.Maximum = steps;
            toolStripMainProgressBar.Visible = true;
            toolStripMainProgressBar.Style = ProgressBarStyle.Continuous;
            Application.DoEvents();
        }

        /// <summary>
        /// Disables the tabs, toolbar and menus so no second operation can start, and DoEvents
        /// repaints before the long work blocks the UI thread.
        /// </summary>
        private void StartProcessing(String text) {
            toolStripMainProgressBar.Style = ProgressBarStyle.Marquee;
            toolStripMainProgressBar.Visible = true;
            Cursor = Cursors.WaitCursor;
            toolStripMainStatusLabel.Text = text;

            TabControl1.Enabled = false;
            barMain.Enabled = false;
            miFile.Enabled = false;
            miEdit.Enabled = false;
            miData.Enabled = false;
            Application.DoEvents();
        }

        private void IncrementProcessing(String text) {
            toolStripMainProgressBar.Value += 1;
            Application.DoEvents();
        }

        /// <summary>
        /// Undoes StartProcessing; the constructor also calls it to put the form into its idle
        /// state.
        /// </summary>
        private void StopProcessing() {
            Cursor = Cursors.Default;
            TabControl1.Enabled = true;
            barMain.Enabled = true;
            miFile.Enabled = true;
            miEdit.Enabled = true;
            miData.Enabled = true;
            toolStripMainProgressBar.Visible = false;
            toolStripMainStatusLabel.Text = String.Empty;
            Application.DoEvents();
        }

        #endregion

        #region REAT Data handling

		/// <summary>
		/// Reuses the shared import dialog, so the title is set on every call. StopProcessing runs
		/// in finally, so the form is unlocked even if the import fails.
		/// </summary>
		private void ImportReatData() {
			// Open a dialog to get the location of the file to open
			dlgImportData.Title= "Open file containing the REAT data";
			DialogResult result = dlgImportData.ShowDialog();
			if ( result == DialogResult.Cancel ) {
				return;
			}

			StartProcessing( "Importing REAT data ..." );
			StreamReader reader = null;
			try {
				reader = new StreamReader( dlgImportData.FileName );
				PasteGridData( gridREAT, mReatTest, reader );
			} catch ( System.IO.IOException ex ) {
				MessageBox.Show( ex.Message, "Error opening data file" );
			} finally {
				StopProcessing();
				if ( reader != null ) {
					reader.Close();
				}
			}
		}

        #endregion

		#region MIRE Data handling

		/// <summary>
		/// Works the same way as ImportReatData, but pastes the file into gridMire and mMireTest.
		/// </summary>
		private void ImportMireData() {
			// Open a dialog to get the location of the file to open
			dlgImportData.Title = "Open file containing the MIRE ON data";
			DialogResult result = dlgImportData.ShowDialog();
			if ( result == DialogResult.Cancel ) {
				return;
			}

			StartProcessing( "Importing MIRE data ..." );
			StreamReader reader = null;
			try {
				reader = new StreamReader( dlgImportData.FileName );
				PasteGridData( gridMire, mMireTest, reader );
			} catch ( System.IO.IOException ex ) {
				MessageBox.Show( ex.Message, "Error opening data file" );
			} finally {
				StopProcessing();
				if ( reader != null ) {
					reader.Close();
				}
			}
		}

		#endregion
    }
}
