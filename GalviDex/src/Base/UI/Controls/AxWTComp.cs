/*
 * Wraps the ActiveX WTComp object in a user control that it fills completely, and passes value,
 * dirty state, window display and interaction settings through to it. Settings reach the object as
 * general-configuration actions handed to its run method. In design mode the constructor skips
 * InitializeComponent, so the inner object is never created, and each member returns early or
 * yields null or false instead of touching it.
 */
using System.ComponentModel;
using System.Windows.Forms;

using WTCOMPLib;

namespace GalviDex.Base.UI.Controls
{
  public class AxWTComp : UserControl
  {
    #region Properties
    /// <summary>
    /// Evaluated once when the type is initialized, so every instance shares the same answer.
    /// </summary>
    protected static readonly bool IsDesignMode = WTForms.IsDesignMode;

    protected AxWTCOMPLib.AxWTComp axWTCompObject;
    private IContainer components;
    protected bool _Enabled = true;

    public virtual object Value
    {
      get
      {
        return IsDesignMode
          ? null
          : axWTCompObject.value;
      }
      set
      {
        if (IsDesignMode)
          return;
        axWTCompObject.value = value;
        // Loading a value clears the dirty flag through markAsChanged(false), so only later edits
        // count as changes.
        isDirty = false;
      }
    }
    #endregion

    #region Methods
    public void SetBackgroundColor()
    {
      // Konfiguration der Hintergrundfarbe
      WTComp_Action action = new WTComp_ActionClass();

      action.type(tagWTCompActionType.wtaGeneralConfig);
      action.set("ActiveXDisplay_BackgroundColor", 13947080);
      action.set("ActiveXDisplay_BackgroundColor", 13160660);

      axWTCompObject.run(action);
    }
    #endregion

    #region Constructor
    public AxWTComp()
    {
      if (IsDesignMode) return;
      InitializeComponent();
      #region existing code
      // Runs the Enabled setter once, so the inner object gets its interaction flags right after
      // it is created.
      Enabled = base.Enabled;
      #endregion
    }
    #endregion

    #region Methods
    public void showMainWindow()
    {
      axWTCompObject.showMainWindow();
    }

    public bool isDirty
    {
      get
      {
        return !IsDesignMode && axWTCompObject.isDirty();
      }
      set
      {
        if (IsDesignMode)
          return;

        axWTCompObject.markAsChanged(value);
      }
    }

    public bool Enabled
    {
      get
      {
        return _Enabled;
      }
      set
      {
        // Stored before the design-mode check, so the getter reports the last assigned value even
        // when no action is sent.
        _Enabled = value;

        if (IsDesignMode)
          return;

        WTComp_Action action = new WTComp_ActionClass();

        action.type(tagWTCompActionType.wtaGeneralConfig);

        if (_Enabled)
          action.set("Interaction_Flags", 0);
        else action.set("Interaction_Flags", tagWTCompConfig_DisplayFlags.wtcActiveXDisplay_Stretched);

        axWTCompObject.run(action);
      }
    }
    #endregion

    #region Dispose
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }
    #endregion

    #region Component Designer generierter Code
    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf
    /// nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(AxWTComp));
      this.axWTCompObject = new AxWTCOMPLib.AxWTComp();
      ((ISupportInitialize)(this.axWTCompObject)).BeginInit();
      this.SuspendLayout();
      // 
      // axWTCompObject
      // 
      this.axWTCompObject.Dock = System.Windows.Forms.DockStyle.Fill;
      this.axWTCompObject.Location = new System.Drawing.Point(0, 0);
      this.axWTCompObject.Name = "axWTCompObject";
      this.axWTCompObject.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWTCompObject.OcxState")));
      this.axWTCompObject.Size = new System.Drawing.Size(148, 148);
      this.axWTCompObject.TabIndex = 0;
      // 
      // AxWTComp
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.Controls.Add(this.axWTCompObject);
      this.Name = "AxWTComp";
      this.Size = new System.Drawing.Size(148, 148);
      ((ISupportInitialize)(this.axWTCompObject)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
