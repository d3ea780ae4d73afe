using System;
using System.Collections;
using System.Drawing;

using MiraTro.Components.Logging;

using DevComponents.DotNetBar;

using com.elmeren.state;

namespace com.elmeren.gui.controls {
	
	/// <summary>
	/// Button that determines which tab to select when it receives the focus.
	/// </summary>
	internal class ccFocusButton : System.Windows.Forms.Button {
	
		#region Private Member Variables

		private const string sCLASSNAME = "ccFocusButton";
		private int iTab;
		private System.Windows.Forms.Control oFocusControl;
		private TabControl oTabControl;
		private readonly Color oBackColor = System.Drawing.Color.FromArgb(0,135,195);
		#endregion
		/// <summary>
		/// Every instance is added in the constructor and removed when disposed, so clearAll reaches
		/// all buttons not yet disposed.
		/// </summary>
		private static readonly ArrayList oFocusButtonList = new ArrayList();
		public ccFocusButton() { 
			oFocusButtonList.Add(this);
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				oFocusButtonList.Remove(this);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets button without tab.
		/// </summary>
		/// <param name="oControl">Control to focus.</param>
		/// <param name="defaultPanel">Panel to focus when button is in default mode.</param>
		/// <param name="focusPanel">Panel to focus when button has focus.</param>
		public void setFocusControl(System.Windows.Forms.Control oControl, System.Windows.Forms.Panel defaultPanel, System.Windows.Forms.Panel focusPanel) {
			// Without a tab control no tab is switched, so the 0 is never used as a tab.
			setFocusControl(oControl, null, 0, defaultPanel, focusPanel);
		}

		
		/// <summary>
		/// Sets button and an associated tab control and tab.
		/// </summary>
		/// <param name="oControl">Control to focus.</param>
		/// <param name="tabControl">Tab control that contains the tab.</param>
		/// <param name="tab">Desired tab of tab control.</param>
		/// <param name="myDefaultPanel">Panel to focus when button is in default mode.</param>
		/// <param name="myFocusPanel">Panel to focus when button has focus.</param>
		public void setFocusControl(System.Windows.Forms.Control oControl, TabControl tabControl, int tab, System.Windows.Forms.Panel myDefaultPanel, System.Windows.Forms.Panel myFocusPanel) {
			// Each call adds another Enter and Click handler, so calling it twice runs both
			// handlers twice per event.
			oTabControl = tabControl;
			iTab = tab;
			oFocusControl = oControl;
			oFocusControl.Enter += new System.EventHandler(this.oFocusControl_GotFocus);
			this.Click += new System.EventHandler(this.ccFocusButton_GotFocus);
		}

		//clear this button to the original color
		private void clear() {
			this.BackColor = this.oBackColor;
		}
 
		//clear all created focus buttons to the original color
		private static void clearAll() { 
			for (int i = 0; i < oFocusButtonList.Count; i++) {
				ccFocusButton oButton = oFocusButtonList[i] as ccFocusButton;
				if (oButton != null) {
					oButton.clear();
				}
			}
		}
		
		private void oFocusControl_GotFocus(object sender, System.EventArgs e) {
			const string METHOD_NAME = "oFocusControl_GotFocus(object, EventArgs)";
			try {
				if (oTabControl != null && ccObjectManager.getUserRules().ChangeInfoTabOnFocusChange) {//select associated tab
					// Returns before clearAll when the tab is already selected, so button colors
					// are left as they are in that case.
					if (oTabControl.SelectedTabIndex == iTab) {
						return;
					} else {
						oTabControl.SelectedTabIndex = iTab;
					}
				}
				//clear all buttons back to original color
				clearAll();
			} catch (Exception er) {
				ccErrorLogger.logError(sCLASSNAME,METHOD_NAME,er);
			}
		}

		/// <summary>
		/// Runs on Click. When the rule is on, the tab is set without comparing first; moving focus
		/// then raises Enter on the control, whose handler finds the tab already selected.
		/// </summary>
		private void ccFocusButton_GotFocus(object sender, System.EventArgs e) {
			const string METHOD_NAME = "ccFocusButton_GotFocus(object, EventArgs)";
			try {
				if (oTabControl != null && ccObjectManager.getUserRules().ChangeInfoTabOnFocusChange) {//select associated tab
					oTabControl.SelectedTabIndex = iTab;
				}
				//clear all buttons back to original color
				clearAll();
				//give focus to associated control
				oFocusControl.Focus();
			
			} catch (Exception er) {
				ccErrorLogger.logError(sCLASSNAME,METHOD_NAME,er);
			}
		}
	}
}
