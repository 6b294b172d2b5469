/*
 * Handles the main form's control events: loading and clearing an image, switching between a state
 * list and a free-text state box by country, adding or removing the project's tests as test boxes
 * are checked, and running the impulse tab. On the impulse tab, picking a grid row stores that row
 * in mCurrentImpulseFile and starts LoadOneFile on a new thread. The three channel picture boxes
 * paint from their signal fields and pass mouse drags to StartGraphZoom, MoveGraphZoom and
 * StopGraphZoom. The first layout passes record the original sizes and positions, and the resize
 * handlers offset them by fractions of the size change. Clicks in the feature tree keep
 * mFeatureMap in step with the nodes' check states, and mutually exclusive groups behave like
 * radio buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Reflection;
using Norbetor.Dart.Hpd.ObjectModel;
using System.Xml.Schema;

namespace Norbetor.Dart.Hpd.Calculator
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Delegate shape for a call that sets a label to some text, the form a call needs when
		/// passed through Control.Invoke.
		/// </summary>
		private delegate void SetSignalLabelCallback(Label label, string text);

		#region Event Handlers
		private void btnClear_Click(object sender, System.EventArgs e)
		{
			// The scaled copy on show is released as well as the original kept in Tag.
			if (picImage.Image != null && picImage.Image != picImage.Tag)
				picImage.Image.Dispose();
			// Image is cleared before Tag is disposed, so the box never keeps a reference to a
			// disposed image.
			picImage.Image = null;
			if (picImage.Tag != null)
				((Image)picImage.Tag).Dispose();
			picImage.Tag = null;
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			DialogResult result = this.dlgOpenImage.ShowDialog();
			if (result == DialogResult.OK)
			{
				try
				{
					// The loaded image is kept in Tag, and handleFitToWindow derives the displayed
					// image from it. Image.FromFile reports an unsupported or corrupt file as an
					// OutOfMemoryException. The image it replaces is released, which frees its file.
					Image previous = this.picImage.Tag as Image;
					this.picImage.Tag = System.Drawing.Image.FromFile(this.dlgOpenImage.FileName);
					if (previous != null)
						previous.Dispose();
					handleFitToWindow( true );
				}
				catch( System.OutOfMemoryException )
				{
					System.Windows.Forms.MessageBox.Show("Selected image could not be loaded.", "HPDCalc", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

			}
		}

		private void TabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Import is enabled only while the REAT, MIRE or Impulse tab is selected.
			if( this.TabControl1.SelectedTab == this.tabREAT ||
				this.TabControl1.SelectedTab == this.tabMIRE ||
				this.TabControl1.SelectedTab == this.tabImpulse )
				btnImport.Enabled = true;
			else
				btnImport.Enabled = false;
		}

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			// Hide and Update settle the form before the splash runs. Join then blocks the UI
			// thread until DoSplash returns, so the form is shown only after the splash ends.
			this.Hide();
			this.Update();
			this.mSplashThread = new Thread( new ThreadStart( DoSplash ) );
			this.mSplashThread.Start();
			this.mSplashThread.Join();
			this.Visible = true;
			this.BringToFront();

		}
		private void grpManufacturer_Enter(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// For US and CA the state combo is rebound to the matching list, shows Name and returns
		/// Code, and starts with nothing selected. Any other country hides the combo and uses the
		/// free-text box instead. UpdateUI runs even when no country is selected.
		/// </summary>
		private void cbCountry_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( this.cbCountry.SelectedItem != null )
			{
				Norbetor.Dart.Hpd.ObjectModel.Country c = this.cbCountry.SelectedItem as Norbetor.Dart.Hpd.ObjectModel.Country;
				if (c.Code == "US")
				{
					this.cbState.Visible = true;
					this.txtState.Visible = false;
					this.cbState.DataSource = StateProvince.CreateStateList();
					this.cbState.DisplayMember = "Name";
					this.cbState.ValueMember = "Code";
					this.cbState.SelectedItem = null;
				}
				else if (c.Code == "CA")
				{
					this.cbState.Visible = true;
					this.txtState.Visible = false;
					this.cbState.DataSource = StateProvince.CreateProvinceList();
					this.cbState.DisplayMember = "Name";
					this.cbState.ValueMember = "Code";
					this.cbState.SelectedItem = null;
				}
				else
				{
					this.cbState.Visible = false;
					this.txtState.Visible = true;
				}
			}
			this.UpdateUI();
		}

		private void TabControl1_TabIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void dlgOpenImage_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{

		}

		/// <summary>
		/// Clicking the label moves focus to its text box.
		/// </summary>
		private void lblWebsite_Click(object sender, System.EventArgs e)
		{
			this.txtWebsite.Focus();
		}

		/// <summary>
		/// ItemCheck is raised before the check state changes, so e.NewValue gives the new state.
		/// Checking adds the form's own test instance for that item, and unchecking removes tests
		/// by type through RemoveTests. Items are matched by their text, and any other text does
		/// nothing.
		/// </summary>
		private void cbTests_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if( e.NewValue == CheckState.Checked )
			{
				switch( this.cbTests.Items[e.Index] as string )
				{
					case "REAT":
						this.mProject.Device.Tests.Add( this.mReatTest );
						break;
					case "MIRE":
						this.mProject.Device.Tests.Add( this.mMireTest );
						break;
					case "Impulse":
						this.mProject.Device.Tests.Add( this.mImpulseTest );
						break;
				}
			}
			else
			{
				switch( this.cbTests.Items[e.Index] as string )
				{
					case "REAT":
						this.RemoveTests( typeof( ReatTest ) );
						break;
					case "MIRE":
						this.RemoveTests( typeof( MireTest ) );
						break;
					case "Impulse":
						this.RemoveTests( typeof( ImpulseTest ) );
						break;
				}
			}
			// BeginInvoke defers UpdateUI until this event returns, so it sees the list with the
			// new check state applied.
			this.BeginInvoke( new MethodInvoker( delegate() { this.UpdateUI(); } ) );
		}
		#endregion

		private void miImportImpulse_Click(object sender, EventArgs e)
		{
			this.ImportImpulseData();
		}

		/// <summary>
		/// RowIndex indexes the grid's current BindingList, which may be a filtered subset of the
		/// test data. The chosen row is stored in the shared field before the worker thread starts,
		/// and the thread is passed the form. Each change of cell starts another thread.
		/// </summary>
		private void gridTestFiles_CurrentCellChanged(object sender, EventArgs e)
		{
			if( this.gridTestFiles.CurrentCell != null )
			{
				BindingList<ImpulseTestResult> results = this.gridTestFiles.DataSource as BindingList<ImpulseTestResult>;
				if( results != null && results.Count > 0 )
				{
					mCurrentImpulseFile = results[gridTestFiles.CurrentCell.RowIndex];
					System.Threading.Thread t = new System.Threading.Thread(new ParameterizedThreadStart(LoadOneFile));
					t.Start(this);
				}
			}
		}

		/// <summary>
		/// Same path as the test grid, but for the calibration grid's current, possibly filtered,
		/// list.
		/// </summary>
		private void gridCalibrationFiles_CurrentCellChanged(object sender, EventArgs e)
		{
			if( this.gridCalibrationFiles.CurrentCell != null )
			{
				BindingList<ImpulseTestResult> results = this.gridCalibrationFiles.DataSource as BindingList<ImpulseTestResult>;
				if( results != null && results.Count > 0 )
				{
					mCurrentImpulseFile = results[gridCalibrationFiles.CurrentCell.RowIndex];
					System.Threading.Thread t = new System.Threading.Thread(new ParameterizedThreadStart(LoadOneFile));
					t.Start(this);
				}
			}
		}

		/// <summary>
		/// Each channel draws only once its signal field is set. The Invalidate calls in
		/// tabImpulse_Resize trigger these handlers.
		/// </summary>
		private void picFreeFieldChannel_Paint(object sender, PaintEventArgs e)
		{
			if( this.mFreeFieldSignal != null )
			{
				this.mFreeFieldSignal.PaintImpulseChannel( e.Graphics );
			}
		}

		private void picAtfRightChannel_Paint(object sender, PaintEventArgs e)
		{
			if( this.mAtfRightSignal != null )
			{
				this.mAtfRightSignal.PaintImpulseChannel( e.Graphics );
			}
		}

		private void picAtfLeftChannel_Paint(object sender, PaintEventArgs e)
		{
			if( this.mAtfLeftSignal != null )
			{
				this.mAtfLeftSignal.PaintImpulseChannel( e.Graphics );
			}
		}

		private void tabImpulse_Layout(object sender, LayoutEventArgs e)
		{
			// Zero means the originals are not yet captured, so they are taken once on the first
			// layout. If the tab's height is still zero at that point, the capture runs again on a
			// later layout. The status bar widths used by MainForm_Resize are captured here as
			// well.
			if( mOriginalHeight == 0 )
			{
				// set text positions
				mImpulseThirdColumnInputLeft = this.nCalibrationSets.Left;
				mImpulseThirdColumnLeft = this.lblNumberOfCalibrations.Left;

				mImpulseSecondColumnInputLeft = this.txtImpulseTest.Left;
				mImpulseSecondColumnLeft = this.picFreeFieldChannel.Left;

				// set display sizes
				mImpulseSecondColumnWidth = this.picFreeFieldChannel.Width;
				mImpulseFirstColumnWidth = this.gridCalibrationFiles.Width;

				mImpulseGraphHeight = this.picFreeFieldChannel.Height;
				mImpulseFirstGridHeight = this.gridCalibrationFiles.Height;
				mImpulseSecondGridHeight = this.gridTestFiles.Height;

				// set display limits
				mImpulseSecondGridTop = this.gridTestFiles.Top;
				mImpulseSecondGridLabelTop = this.lblTestFiles.Top;

				mImpulseSecondGraphTop = this.picAtfRightChannel.Top;
				mImpulseSecondGraphLabelTop = this.lblAtfRightChannel.Top;

				mImpulseThirdGraphTop = this.picAtfLeftChannel.Top;
				mImpulseThirdGraphLabelTop = this.lblAtfLeftChannel.Top;

				mImpulseTestFileFilterTop = this.mTestLevelFilter.Top;
				// main window parameters
				mImpulseProgressBarWidth = this.toolStripMainProgressBar.Width;
				mImpulseStatusLabelWidth = this.toolStripMainStatusLabel.Width;

				mOriginalHeight = this.tabImpulse.Height;
				mOriginalWidth = this.tabImpulse.Width;
			}
		}

		private void tabImpulse_Resize(object sender, EventArgs e)
		{
			// The horizontal growth is shared out. The graph column and its inputs shift right by
			// half of it and widen by half. The calibration inputs shift by a quarter, and both
			// grids widen by half. For a tab 200 px wider, the graphs move 100 and widen 100, and
			// the calibration inputs move 50. Integer division truncates, and a negative change
			// shrinks the controls the same way.
			int width = (this.tabImpulse.Width - mOriginalWidth);

			this.lblFreeFieldChannel.Left = mImpulseSecondColumnLeft + width/2;
			this.picFreeFieldChannel.Left = mImpulseSecondColumnLeft + width/2;
			this.picFreeFieldChannel.Width = mImpulseSecondColumnWidth + width/2;

			this.lblAtfRightChannel.Left = mImpulseSecondColumnLeft + width/2;
			this.picAtfRightChannel.Left = mImpulseSecondColumnLeft + width/2;
			this.picAtfRightChannel.Width = mImpulseSecondColumnWidth + width/2;

			this.lblAtfLeftChannel.Left = mImpulseSecondColumnLeft + width/2;
			this.picAtfLeftChannel.Left = mImpulseSecondColumnLeft + width/2;
			this.picAtfLeftChannel.Width = mImpulseSecondColumnWidth + width/2;

			this.lblNumberOfCalibrations.Left = mImpulseThirdColumnLeft + width/4;
			this.nCalibrationSets.Left = mImpulseThirdColumnInputLeft + width/4;
			this.lblNumberOfCalibrationShots.Left = mImpulseThirdColumnLeft + width/4;
			this.nCalibrationShots.Left = mImpulseThirdColumnInputLeft + width/4;

			this.lblImpulseTest.Left = mImpulseSecondColumnLeft + width/2;
			this.txtImpulseTest.Left = mImpulseSecondColumnInputLeft + width/2;
			this.txtImpulseTestLab.Left = mImpulseSecondColumnInputLeft + width/2;
			this.dtImpulseTestDate.Left = mImpulseSecondColumnInputLeft + width/2;
			this.lblImpulseTestDate.Left = mImpulseSecondColumnLeft + width/2;
			this.lblImpulseTestLab.Left = mImpulseSecondColumnLeft + width/2;

			this.gridCalibrationFiles.Width = mImpulseFirstColumnWidth + width/2;


			this.gridTestFiles.Width = mImpulseFirstColumnWidth + width/2;

			// The vertical change is split into thirds. Each graph and the calibration grid grow
			// by a third, and the test grid grows by two thirds. The second graph and the test
			// grid move down a third, and the third graph moves down two thirds. With vHeight 90,
			// each graph gains 30, the test grid gains 60, and the graphs move down 30 and 60.
			int vHeight = (this.tabImpulse.Height - mOriginalHeight);

			this.picFreeFieldChannel.Height = mImpulseGraphHeight + vHeight/3;
			this.picAtfRightChannel.Height = mImpulseGraphHeight + vHeight/3;
			this.picAtfLeftChannel.Height = mImpulseGraphHeight + vHeight/3;

			this.gridCalibrationFiles.Height = mImpulseFirstGridHeight + vHeight/3;

			this.gridTestFiles.Height = mImpulseSecondGridHeight + 2*vHeight/3;

			// The second graph moves down by a third, as the test grid does.
			this.picAtfRightChannel.Top = mImpulseSecondGraphTop + vHeight/3;
			this.lblAtfRightChannel.Top = mImpulseSecondGraphLabelTop + vHeight/3;

			this.picAtfLeftChannel.Top = mImpulseThirdGraphTop + 2*vHeight/3;
			this.lblAtfLeftChannel.Top = mImpulseThirdGraphLabelTop + 2*vHeight/3;

			this.gridTestFiles.Top = mImpulseSecondGridTop + vHeight/3;
			this.lblTestFiles.Top = mImpulseSecondGridLabelTop + vHeight/3;

			this.mTestLevelFilter.Top = mImpulseTestFileFilterTop + vHeight/3;

			// Forces the paint handlers to redraw the signals at their new sizes.
			this.picFreeFieldChannel.Invalidate();
			this.picAtfLeftChannel.Invalidate();
			this.picAtfRightChannel.Invalidate();
		}


		/// <summary>
		/// Only mouse down names a signal, which may still be null. The move and up handlers pass
		/// only coordinates.
		/// </summary>
		private void picFreeFieldChannel_MouseDown(object sender, MouseEventArgs e)
		{
			this.StartGraphZoom( this.mFreeFieldSignal, e.X, e.Y );
		}

		private void picFreeFieldChannel_MouseMove(object sender, MouseEventArgs e)
		{
			this.MoveGraphZoom( e.X, e.Y );
		}

		private void picFreeFieldChannel_MouseUp(object sender, MouseEventArgs e)
		{
			this.StopGraphZoom( e.X, e.Y );
		}

		private void picAtfRightChannel_MouseDown(object sender, MouseEventArgs e)
		{
			this.StartGraphZoom( this.mAtfRightSignal, e.X, e.Y );
		}

		private void picAtfRightChannel_MouseMove(object sender, MouseEventArgs e)
		{
			this.MoveGraphZoom( e.X, e.Y );
		}

		private void picAtfRightChannel_MouseUp(object sender, MouseEventArgs e)
		{
			this.StopGraphZoom( e.X, e.Y );
		}

		private void picAtfLeftChannel_MouseDown(object sender, MouseEventArgs e)
		{
			this.StartGraphZoom( this.mAtfLeftSignal, e.X, e.Y );
		}

		private void picAtfLeftChannel_MouseMove(object sender, MouseEventArgs e)
		{
			this.MoveGraphZoom( e.X, e.Y );
		}

		private void picAtfLeftChannel_MouseUp(object sender, MouseEventArgs e)
		{
			this.StopGraphZoom( e.X, e.Y );
		}

		private void picFreeFieldChannel_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			this.StopGraphZoom( e.X, e.Y );
			// A double-click ends any zoom drag, then resets the graph's view once a channel's
			// signal has been loaded.
			if( this.mFreeFieldSignal != null )
				this.mFreeFieldSignal.Reset();
		}

		/// <summary>
		/// Same as the free-field channel, for the right channel's signal.
		/// </summary>
		private void picAtfRightChannel_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			this.StopGraphZoom( e.X, e.Y );
			if( this.mAtfRightSignal != null )
				this.mAtfRightSignal.Reset();
		}

		private void picAtfLeftChannel_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			this.StopGraphZoom( e.X, e.Y );
			if( this.mAtfLeftSignal != null )
				this.mAtfLeftSignal.Reset();
		}

		/// <summary>
		/// Rebuilds the set filter so that item i reads "Set i" and item 0 is "All Files". A value
		/// of 3 gives All Files, Set 1, Set 2 and Set 3. Selecting index 0 again shows all
		/// calibration files.
		/// </summary>
		private void nCalibrationSets_ValueChanged(object sender, EventArgs e)
		{
			this.mCalibrationSetFilter.Items.Clear();
			this.mCalibrationSetFilter.Items.Add( "All Files" );
			for( int i = 1; i <= this.nCalibrationSets.Value; i++ )
			{
				this.mCalibrationSetFilter.Items.Add( "Set " + i.ToString() );
			}
			this.mCalibrationSetFilter.SelectedIndex = 0;
			UpdateUI();
		}

		private void nImpulseCount_ValueChanged(object sender, EventArgs e)
		{
			// The impulse import entries are offered only while every count is nonzero.
			UpdateUI();
		}

		/// <summary>
		/// Because item i is "Set i", the selected index equals the CalibrationSet number, and 0
		/// keeps every file. A new list is bound each time, so grid row indexes refer to the
		/// filtered list.
		/// </summary>
		private void mCalibrationSetFilter_SelectedIndexChanged(object sender, EventArgs e)
		{
			if( this.mImpulseTest != null )
			{
				BindingList<ImpulseTestResult> data = new BindingList<ImpulseTestResult>();
				foreach( ImpulseTestResult calFile in this.mImpulseTest.CalibrationData )
				{
					if( this.mCalibrationSetFilter.SelectedIndex == 0 || calFile.CalibrationSet == this.mCalibrationSetFilter.SelectedIndex )
					{
						data.Add( calFile );
					}
				}
				this.gridCalibrationFiles.DataSource = data;
			}
		}

		/// <summary>
		/// A nonzero index n selects files whose Level is 110 + 20n, so index 1 is 130, index 2 is
		/// 150 and index 3 is 170. Index 0 keeps all files.
		/// </summary>
		private void mTestLevelFilter_SelectedIndexChanged(object sender, EventArgs e)
		{
			if( this.mImpulseTest != null )
			{
				BindingList<ImpulseTestResult> data = new BindingList<ImpulseTestResult>();
				foreach( ImpulseTestResult testFile in this.mImpulseTest.TestData )
				{
					if( this.mTestLevelFilter.SelectedIndex == 0 || testFile.Level == 110+this.mTestLevelFilter.SelectedIndex*20 )
					{
						data.Add( testFile );
					}
				}
				this.gridTestFiles.DataSource = data;
			}
		}

		/// <summary>
		/// The progress bar and the status label each take half of the window's width change. The
		/// widths come from tabImpulse_Layout and the base width from MainForm_Layout. A window 300
		/// px wider widens each by 150.
		/// </summary>
		private void MainForm_Resize(object sender, EventArgs e)
		{
			// main window resizing
			int vWidth = (this.Width - mOriginalMainWidth);
			this.toolStripMainProgressBar.Size = new System.Drawing.Size(mImpulseProgressBarWidth + vWidth/2, this.toolStripMainProgressBar.Height);
			this.toolStripMainStatusLabel.Width = mImpulseStatusLabelWidth + vWidth/2; 
		}

		private void MainForm_Layout(object sender, LayoutEventArgs e)
		{
			// Zero marks the base width as not yet captured, so it is taken on the first layout
			// only.
			if( this.mOriginalMainWidth == 0 )
			{
				this.mOriginalMainWidth = this.Width;
			}
		}

		private void treeFeatures_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// Only feature nodes are handled. The group node is found by its GroupCode key among
			// the root nodes, and its exclusivity picks radio images or checkbox images.
			Feature f = e.Node.Tag as Feature;
			if( f != null )
			{
				FeatureGroup g = this.treeFeatures.Nodes[f.GroupCode].Tag as FeatureGroup;
				if( e.Node.Checked )
				{
					e.Node.StateImageKey = g.MutuallyExclusive ? "RadioTrue" : "CheckboxTrue";
				}
				else
				{
					e.Node.StateImageKey = g.MutuallyExclusive ? "RadioFalse" : "CheckboxFalse";
				}
			}
		}
		private void treeFeatures_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			Feature f = e.Node.Tag as Feature;
			if( f != null )
			{
				FeatureGroup g = this.treeFeatures.Nodes[f.GroupCode].Tag as FeatureGroup;
				// A checked node in an exclusive group ignores the click, so it can only be
				// cleared by choosing a sibling. Setting Checked raises AfterCheck, which updates
				// the state image.
				if( !g.MutuallyExclusive || !e.Node.Checked ) // mutually exclusive options can only change to true from them
				{
					e.Node.Checked = !e.Node.Checked;
					if( !e.Node.Checked )
					{
						this.mFeatureMap[g.Code].Remove( f.Code );
					}
					else
					{
						this.mFeatureMap[g.Code].Add( f.Code, f );
					}
                    
					// check the rest of this node's siblings in a mutually exclusive environment for proper checked status
					if( g.MutuallyExclusive )
					{
						// The exclusive branch runs only when the clicked node has just become
						// checked. Every other sibling is therefore unchecked and its code removed
						// from the group's map.
						foreach( TreeNode n in e.Node.Parent.Nodes )
						{
							if( n.Name != e.Node.Name && n.Checked != !e.Node.Checked )
							{
								n.Checked = !e.Node.Checked;
								Feature sibling = n.Tag as Feature;
								if( !n.Checked && sibling != null )
								{
									this.mFeatureMap[g.Code].Remove( sibling.Code );
								}
							}
						}
					}
				}
			}
		}
	}
}
