/*
 * A modal WinForms dialog that edits one user or one group entry. It loads the entry's name,
 * description, feature-right flags and per-tag rights into the controls, and for a user it also
 * loads the web, smartphone and password options. On OK it validates the name, writes the control
 * values back into the same entry object and saves it. The constructor must receive the entry plus
 * the existing group and user lists, and FormUserProperty_Load then picks which tab pages stay
 * from the entry's runtime type and the configured OEM type. Only buttonOK_Click assigns to the
 * entry, so Cancel leaves it as it was loaded.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DialogConfigUser
{
  /// <summary>
  /// Edits a single entry. DialogResult.OK is set only after every name check has passed and the
  /// values have been written back.
  /// </summary>
  public class FormUserProperty : System.Windows.Forms.Form
  {
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPageUser;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.TabPage tabPageWeb;
    /// <summary>
    /// Public, unlike most controls here. The designer makes it upper-case what is typed, and Load
    /// overwrites its Text with the entry's name.
    /// </summary>
    public System.Windows.Forms.TextBox textBoxUsername;
    private System.Windows.Forms.Label labelUsername;
    private System.Windows.Forms.Label label3;
    public System.Windows.Forms.TextBox textBoxDescription;
    /// <summary>
    /// 필수 디자이너 변수입니다.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TabPage tabPage3;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.NumericUpDown numericUpDownWebValueUpdateTime;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    
    /// <summary>
    /// True when an existing entry is being edited. When it is false, OK also rejects ADMIN and any
    /// name already in arrayGroups or arrayUsers, and a new user under the first OEM type is not
    /// saved.
    /// </summary>
    private bool bModifyFlag = false;
    /// <summary>
    /// The entry being edited, either a UserInfoStruct or a GroupInfoStruct. Load and OK branch on
    /// its exact runtime type, and anything that is not exactly UserInfoStruct is handled as a
    /// group.
    /// </summary>
    private AutoLibLocal.UserGroupInfoPublic infoUser;
    private AutoLibLocal.ConfigVarTotal configTotal;
    /// <summary>
    /// One row per tag: column 0 holds the tag name, column 1 the description, and column 2 "1" or
    /// "0" for whether the entry has a right on it. Column 2 is the only record of tag-right edits
    /// until OK copies it back.
    /// </summary>
    private System.Windows.Forms.ListView listViewTag;
    /// <summary>
    /// Twelve images chosen by GetImageIndex: an even index for a tag type without the right and
    /// the following odd index with it.
    /// </summary>
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.Button buttonTagRightOn;
    private System.Windows.Forms.Button buttonTagRightOff;
    private System.Windows.Forms.ColumnHeader columnHeader3;
    private AutoLib.SharedData sharedData;
    private System.Windows.Forms.TabPage tabPage4;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.TextBox textBoxStartPage;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.GroupBox groupBox4;
    private System.Windows.Forms.CheckBox checkBoxRightAlarmConfirm;
    private System.Windows.Forms.CheckBox checkBoxRightProgramEnd;
    private System.Windows.Forms.CheckBox checkBoxRightConfigEtc;
    private System.Windows.Forms.CheckBox checkBoxRightConfigAlarm;
    private System.Windows.Forms.CheckBox checkBoxRIghtTagChange;
    private System.Windows.Forms.CheckBox checkBoxRightTagMemberDataSave;
    private System.Windows.Forms.CheckBox checkBoxRightTagMemberViewRange;
    private System.Windows.Forms.CheckBox checkBoxRightConfigData;
    private System.Windows.Forms.CheckBox checkBoxRightScript;
    private System.Windows.Forms.CheckBox checkBoxRightPlcScanEdit;
    private System.Windows.Forms.CheckBox checkBoxRightTagMemberAlarmLevel;
    private System.Windows.Forms.CheckBox checkBoxRightTagMemberAlarmActive;
    private System.Windows.Forms.CheckBox checkBoxRightHandInput;
    private System.Windows.Forms.CheckBox checkBoxRightDeleteAlarmFile;
    private System.Windows.Forms.CheckBox checkBoxRightDeleteLogFile;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.CheckBox checkBoxRightAlarmEventDelete;
    private System.Windows.Forms.CheckBox checkBoxSchedule;
    private System.Windows.Forms.TabPage tabPageSmartPhone;
    private System.Windows.Forms.GroupBox groupBox5;
    private System.Windows.Forms.CheckBox checkBoxSmartPhoneUseGraphic;
    public System.Windows.Forms.TextBox textBoxSmartPhoneStartupPage;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Button buttonSmartPhoneStartupPage;
    private System.Windows.Forms.TabPage tabPageMembers;
    private System.Windows.Forms.Button buttonDeleteMember;
    private System.Windows.Forms.Button buttonAddMember;
    /// <summary>
    /// Group member names as strings. The list is shown only for groups and is copied into
    /// arrayMembers on OK.
    /// </summary>
    private System.Windows.Forms.ListBox listBoxMembers;
    private System.Windows.Forms.CheckBox checkBoxAutoOpenStartPage;

    /// <summary>
    /// Existing groups, checked case-insensitively against the name of a new entry on OK.
    /// </summary>
    private System.Collections.Generic.List<AutoLibLocal.GroupInfoStruct>	arrayGroups = null;
    /// <summary>
    /// Existing users. They are used for the new-name check and are also the choices passed to
    /// FormSelectUser.
    /// </summary>
    private System.Collections.Generic.List<AutoLibLocal.UserInfoStruct>		arrayUsers = null;
    private System.Windows.Forms.CheckBox checkBoxUsePasswordCharactorSecurity;
    private System.Windows.Forms.CheckBox checkBoxUsePasswordExpiryDays;
    private System.Windows.Forms.CheckBox checkBoxUseAutoLockOnPasswordMismatched;
    private System.Windows.Forms.CheckBox checkBoxRightRunStudio;
    /// <summary>
    /// Folder of the last accepted smartphone module file. While it is null, the browse dialog
    /// opens in the project's graphic folder.
    /// </summary>
    private string sInitialDirectory = null;


    /// <summary>
    /// Only stores its arguments after the controls are built. The controls are filled from them
    /// later, in FormUserProperty_Load.
    /// </summary>
    public FormUserProperty(AutoLibLocal.UserGroupInfoPublic info, System.Collections.Generic.List<AutoLibLocal.GroupInfoStruct> groups, System.Collections.Generic.List<AutoLibLocal.UserInfoStruct> users, bool modify_flag)
    {
      //
      // Windows Form 디자이너 지원에 필요합니다.
      //
      InitializeComponent();

      infoUser = info;
      configTotal = new AutoLibLocal.ConfigVarTotal();
      sharedData = new AutoLib.SharedData();
      arrayGroups = groups;
      arrayUsers = users;
      bModifyFlag = modify_flag;
    }

    /// <summary>
    /// 사용 중인 모든 리소스를 정리합니다.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Disposes the designer container, which owns imageList1, only on explicit disposal and not
      // on the finalizer path.
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form 디자이너에서 생성한 코드
    /// <summary>
    /// 디자이너 지원에 필요한 메서드입니다.
    /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUserProperty));
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPageUser = new System.Windows.Forms.TabPage();
      this.checkBoxUseAutoLockOnPasswordMismatched = new System.Windows.Forms.CheckBox();
      this.checkBoxUsePasswordExpiryDays = new System.Windows.Forms.CheckBox();
      this.checkBoxUsePasswordCharactorSecurity = new System.Windows.Forms.CheckBox();
      this.label3 = new System.Windows.Forms.Label();
      this.textBoxDescription = new System.Windows.Forms.TextBox();
      this.labelUsername = new System.Windows.Forms.Label();
      this.textBoxUsername = new System.Windows.Forms.TextBox();
      this.tabPageWeb = new System.Windows.Forms.TabPage();
      this.label4 = new System.Windows.Forms.Label();
      this.numericUpDownWebValueUpdateTime = new System.Windows.Forms.NumericUpDown();
      this.label1 = new System.Windows.Forms.Label();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.checkBoxAutoOpenStartPage = new System.Windows.Forms.CheckBox();
      this.textBoxStartPage = new System.Windows.Forms.TextBox();
      this.tabPage3 = new System.Windows.Forms.TabPage();
      this.buttonTagRightOff = new System.Windows.Forms.Button();
      this.buttonTagRightOn = new System.Windows.Forms.Button();
      this.listViewTag = new System.Windows.Forms.ListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.tabPage4 = new System.Windows.Forms.TabPage();
      this.checkBoxRightRunStudio = new System.Windows.Forms.CheckBox();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.checkBoxRightAlarmEventDelete = new System.Windows.Forms.CheckBox();
      this.checkBoxRightDeleteLogFile = new System.Windows.Forms.CheckBox();
      this.checkBoxRightDeleteAlarmFile = new System.Windows.Forms.CheckBox();
      this.checkBoxRightScript = new System.Windows.Forms.CheckBox();
      this.checkBoxRightAlarmConfirm = new System.Windows.Forms.CheckBox();
      this.checkBoxRightProgramEnd = new System.Windows.Forms.CheckBox();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.checkBoxSchedule = new System.Windows.Forms.CheckBox();
      this.checkBoxRightHandInput = new System.Windows.Forms.CheckBox();
      this.checkBoxRightPlcScanEdit = new System.Windows.Forms.CheckBox();
      this.checkBoxRightConfigData = new System.Windows.Forms.CheckBox();
      this.checkBoxRightConfigEtc = new System.Windows.Forms.CheckBox();
      this.checkBoxRightConfigAlarm = new System.Windows.Forms.CheckBox();
      this.checkBoxRIghtTagChange = new System.Windows.Forms.CheckBox();
      this.groupBox4 = new System.Windows.Forms.GroupBox();
      this.checkBoxRightTagMemberAlarmActive = new System.Windows.Forms.CheckBox();
      this.checkBoxRightTagMemberViewRange = new System.Windows.Forms.CheckBox();
      this.checkBoxRightTagMemberDataSave = new System.Windows.Forms.CheckBox();
      this.checkBoxRightTagMemberAlarmLevel = new System.Windows.Forms.CheckBox();
      this.tabPageSmartPhone = new System.Windows.Forms.TabPage();
      this.groupBox5 = new System.Windows.Forms.GroupBox();
      this.buttonSmartPhoneStartupPage = new System.Windows.Forms.Button();
      this.checkBoxSmartPhoneUseGraphic = new System.Windows.Forms.CheckBox();
      this.textBoxSmartPhoneStartupPage = new System.Windows.Forms.TextBox();
      this.label5 = new System.Windows.Forms.Label();
      this.tabPageMembers = new System.Windows.Forms.TabPage();
      this.listBoxMembers = new System.Windows.Forms.ListBox();
      this.buttonDeleteMember = new System.Windows.Forms.Button();
      this.buttonAddMember = new System.Windows.Forms.Button();
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.tabControl1.SuspendLayout();
      this.tabPageUser.SuspendLayout();
      this.tabPageWeb.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWebValueUpdateTime)).BeginInit();
      this.groupBox1.SuspendLayout();
      this.tabPage3.SuspendLayout();
      this.tabPage4.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.groupBox3.SuspendLayout();
      this.groupBox4.SuspendLayout();
      this.tabPageSmartPhone.SuspendLayout();
      this.groupBox5.SuspendLayout();
      this.tabPageMembers.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControl1
      // 
      this.tabControl1.AccessibleDescription = null;
      this.tabControl1.AccessibleName = null;
      resources.ApplyResources(this.tabControl1, "tabControl1");
      this.tabControl1.BackgroundImage = null;
      this.tabControl1.Controls.Add(this.tabPageUser);
      this.tabControl1.Controls.Add(this.tabPageWeb);
      this.tabControl1.Controls.Add(this.tabPage3);
      this.tabControl1.Controls.Add(this.tabPage4);
      this.tabControl1.Controls.Add(this.tabPageSmartPhone);
      this.tabControl1.Controls.Add(this.tabPageMembers);
      this.tabControl1.Font = null;
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      // 
      // tabPageUser
      // 
      this.tabPageUser.AccessibleDescription = null;
      this.tabPageUser.AccessibleName = null;
      resources.ApplyResources(this.tabPageUser, "tabPageUser");
      this.tabPageUser.BackgroundImage = null;
      this.tabPageUser.Controls.Add(this.checkBoxUseAutoLockOnPasswordMismatched);
      this.tabPageUser.Controls.Add(this.checkBoxUsePasswordExpiryDays);
      this.tabPageUser.Controls.Add(this.checkBoxUsePasswordCharactorSecurity);
      this.tabPageUser.Controls.Add(this.label3);
      this.tabPageUser.Controls.Add(this.textBoxDescription);
      this.tabPageUser.Controls.Add(this.labelUsername);
      this.tabPageUser.Controls.Add(this.textBoxUsername);
      this.tabPageUser.Font = null;
      this.tabPageUser.Name = "tabPageUser";
      this.tabPageUser.UseVisualStyleBackColor = true;
      // 
      // checkBoxUseAutoLockOnPasswordMismatched
      // 
      this.checkBoxUseAutoLockOnPasswordMismatched.AccessibleDescription = null;
      this.checkBoxUseAutoLockOnPasswordMismatched.AccessibleName = null;
      resources.ApplyResources(this.checkBoxUseAutoLockOnPasswordMismatched, "checkBoxUseAutoLockOnPasswordMismatched");
      this.checkBoxUseAutoLockOnPasswordMismatched.BackgroundImage = null;
      this.checkBoxUseAutoLockOnPasswordMismatched.Font = null;
      this.checkBoxUseAutoLockOnPasswordMismatched.Name = "checkBoxUseAutoLockOnPasswordMismatched";
      this.checkBoxUseAutoLockOnPasswordMismatched.UseVisualStyleBackColor = true;
      // 
      // checkBoxUsePasswordExpiryDays
      // 
      this.checkBoxUsePasswordExpiryDays.AccessibleDescription = null;
      this.checkBoxUsePasswordExpiryDays.AccessibleName = null;
      resources.ApplyResources(this.checkBoxUsePasswordExpiryDays, "checkBoxUsePasswordExpiryDays");
      this.checkBoxUsePasswordExpiryDays.BackgroundImage = null;
      this.checkBoxUsePasswordExpiryDays.Font = null;
      this.checkBoxUsePasswordExpiryDays.Name = "checkBoxUsePasswordExpiryDays";
      this.checkBoxUsePasswordExpiryDays.UseVisualStyleBackColor = true;
      // 
      // checkBoxUsePasswordCharactorSecurity
      // 
      this.checkBoxUsePasswordCharactorSecurity.AccessibleDescription = null;
      this.checkBoxUsePasswordCharactorSecurity.AccessibleName = null;
      resources.ApplyResources(this.checkBoxUsePasswordCharactorSecurity, "checkBoxUsePasswordCharactorSecurity");
      this.checkBoxUsePasswordCharactorSecurity.BackgroundImage = null;
      this.checkBoxUsePasswordCharactorSecurity.Font = null;
      this.checkBoxUsePasswordCharactorSecurity.Name = "checkBoxUsePasswordCharactorSecurity";
      this.checkBoxUsePasswordCharactorSecurity.UseVisualStyleBackColor = true;
      // 
      // label3
      // 
      this.label3.AccessibleDescription = null;
      this.label3.AccessibleName = null;
      resources.ApplyResources(this.label3, "label3");
      this.label3.Font = null;
      this.label3.Name = "label3";
      // 
      // textBoxDescription
      // 
      this.textBoxDescription.AccessibleDescription = null;
      this.textBoxDescription.AccessibleName = null;
      resources.ApplyResources(this.textBoxDescription, "textBoxDescription");
      this.textBoxDescription.BackgroundImage = null;
      this.textBoxDescription.Font = null;
      this.textBoxDescription.Name = "textBoxDescription";
      // 
      // labelUsername
      // 
      this.labelUsername.AccessibleDescription = null;
      this.labelUsername.AccessibleName = null;
      resources.ApplyResources(this.labelUsername, "labelUsername");
      this.labelUsername.Font = null;
      this.labelUsername.Name = "labelUsername";
      // 
      // textBoxUsername
      // 
      this.textBoxUsername.AccessibleDescription = null;
      this.textBoxUsername.AccessibleName = null;
      resources.ApplyResources(this.textBoxUsername, "textBoxUsername");
      this.textBoxUsername.BackgroundImage = null;
      this.textBoxUsername.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.textBoxUsername.Font = null;
      this.textBoxUsername.Name = "textBoxUsername";
      this.textBoxUsername.TextChanged += new System.EventHandler(this.textBoxUsername_TextChanged);
      // 
      // tabPageWeb
      // 
      this.tabPageWeb.AccessibleDescription = null;
      this.tabPageWeb.AccessibleName = null;
      resources.ApplyResources(this.tabPageWeb, "tabPageWeb");
      this.tabPageWeb.BackgroundImage = null;
      this.tabPageWeb.Controls.Add(this.label4);
      this.tabPageWeb.Controls.Add(this.numericUpDownWebValueUpdateTime);
      this.tabPageWeb.Controls.Add(this.label1);
      this.tabPageWeb.Controls.Add(this.groupBox1);
      this.tabPageWeb.Font = null;
      this.tabPageWeb.Name = "tabPageWeb";
      this.tabPageWeb.UseVisualStyleBackColor = true;
      // 
      // label4
      // 
      this.label4.AccessibleDescription = null;
      this.label4.AccessibleName = null;
      resources.ApplyResources(this.label4, "label4");
      this.label4.Font = null;
      this.label4.Name = "label4";
      // 
      // numericUpDownWebValueUpdateTime
      // 
      this.numericUpDownWebValueUpdateTime.AccessibleDescription = null;
      this.numericUpDownWebValueUpdateTime.AccessibleName = null;
      resources.ApplyResources(this.numericUpDownWebValueUpdateTime, "numericUpDownWebValueUpdateTime");
      this.numericUpDownWebValueUpdateTime.Font = null;
      this.numericUpDownWebValueUpdateTime.Name = "numericUpDownWebValueUpdateTime";
      // 
      // label1
      // 
      this.label1.AccessibleDescription = null;
      this.label1.AccessibleName = null;
      resources.ApplyResources(this.label1, "label1");
      this.label1.Font = null;
      this.label1.Name = "label1";
      // 
      // groupBox1
      // 
      this.groupBox1.AccessibleDescription = null;
      this.groupBox1.AccessibleName = null;
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.BackgroundImage = null;
      this.groupBox1.Controls.Add(this.checkBoxAutoOpenStartPage);
      this.groupBox1.Controls.Add(this.textBoxStartPage);
      this.groupBox1.Font = null;
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // checkBoxAutoOpenStartPage
      // 
      this.checkBoxAutoOpenStartPage.AccessibleDescription = null;
      this.checkBoxAutoOpenStartPage.AccessibleName = null;
      resources.ApplyResources(this.checkBoxAutoOpenStartPage, "checkBoxAutoOpenStartPage");
      this.checkBoxAutoOpenStartPage.BackgroundImage = null;
      this.checkBoxAutoOpenStartPage.Font = null;
      this.checkBoxAutoOpenStartPage.Name = "checkBoxAutoOpenStartPage";
      // 
      // textBoxStartPage
      // 
      this.textBoxStartPage.AccessibleDescription = null;
      this.textBoxStartPage.AccessibleName = null;
      resources.ApplyResources(this.textBoxStartPage, "textBoxStartPage");
      this.textBoxStartPage.BackgroundImage = null;
      this.textBoxStartPage.Font = null;
      this.textBoxStartPage.Name = "textBoxStartPage";
      // 
      // tabPage3
      // 
      this.tabPage3.AccessibleDescription = null;
      this.tabPage3.AccessibleName = null;
      resources.ApplyResources(this.tabPage3, "tabPage3");
      this.tabPage3.BackgroundImage = null;
      this.tabPage3.Controls.Add(this.buttonTagRightOff);
      this.tabPage3.Controls.Add(this.buttonTagRightOn);
      this.tabPage3.Controls.Add(this.listViewTag);
      this.tabPage3.Font = null;
      this.tabPage3.Name = "tabPage3";
      this.tabPage3.UseVisualStyleBackColor = true;
      // 
      // buttonTagRightOff
      // 
      this.buttonTagRightOff.AccessibleDescription = null;
      this.buttonTagRightOff.AccessibleName = null;
      resources.ApplyResources(this.buttonTagRightOff, "buttonTagRightOff");
      this.buttonTagRightOff.BackgroundImage = null;
      this.buttonTagRightOff.Font = null;
      this.buttonTagRightOff.Name = "buttonTagRightOff";
      this.buttonTagRightOff.Click += new System.EventHandler(this.buttonTagRightOff_Click);
      // 
      // buttonTagRightOn
      // 
      this.buttonTagRightOn.AccessibleDescription = null;
      this.buttonTagRightOn.AccessibleName = null;
      resources.ApplyResources(this.buttonTagRightOn, "buttonTagRightOn");
      this.buttonTagRightOn.BackgroundImage = null;
      this.buttonTagRightOn.Font = null;
      this.buttonTagRightOn.Name = "buttonTagRightOn";
      this.buttonTagRightOn.Click += new System.EventHandler(this.buttonTagRightOn_Click);
      // 
      // listViewTag
      // 
      this.listViewTag.AccessibleDescription = null;
      this.listViewTag.AccessibleName = null;
      resources.ApplyResources(this.listViewTag, "listViewTag");
      this.listViewTag.BackgroundImage = null;
      this.listViewTag.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
      this.listViewTag.Font = null;
      this.listViewTag.FullRowSelect = true;
      this.listViewTag.HideSelection = false;
      this.listViewTag.Name = "listViewTag";
      this.listViewTag.SmallImageList = this.imageList1;
      this.listViewTag.UseCompatibleStateImageBehavior = false;
      this.listViewTag.View = System.Windows.Forms.View.Details;
      // 
      // columnHeader1
      // 
      resources.ApplyResources(this.columnHeader1, "columnHeader1");
      // 
      // columnHeader2
      // 
      resources.ApplyResources(this.columnHeader2, "columnHeader2");
      // 
      // columnHeader3
      // 
      resources.ApplyResources(this.columnHeader3, "columnHeader3");
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "");
      this.imageList1.Images.SetKeyName(1, "");
      this.imageList1.Images.SetKeyName(2, "");
      this.imageList1.Images.SetKeyName(3, "");
      this.imageList1.Images.SetKeyName(4, "");
      this.imageList1.Images.SetKeyName(5, "");
      this.imageList1.Images.SetKeyName(6, "");
      this.imageList1.Images.SetKeyName(7, "");
      this.imageList1.Images.SetKeyName(8, "");
      this.imageList1.Images.SetKeyName(9, "");
      this.imageList1.Images.SetKeyName(10, "");
      this.imageList1.Images.SetKeyName(11, "");
      // 
      // tabPage4
      // 
      this.tabPage4.AccessibleDescription = null;
      this.tabPage4.AccessibleName = null;
      resources.ApplyResources(this.tabPage4, "tabPage4");
      this.tabPage4.BackgroundImage = null;
      this.tabPage4.Controls.Add(this.checkBoxRightRunStudio);
      this.tabPage4.Controls.Add(this.groupBox2);
      this.tabPage4.Controls.Add(this.groupBox3);
      this.tabPage4.Controls.Add(this.groupBox4);
      this.tabPage4.Font = null;
      this.tabPage4.Name = "tabPage4";
      this.tabPage4.UseVisualStyleBackColor = true;
      // 
      // checkBoxRightRunStudio
      // 
      this.checkBoxRightRunStudio.AccessibleDescription = null;
      this.checkBoxRightRunStudio.AccessibleName = null;
      resources.ApplyResources(this.checkBoxRightRunStudio, "checkBoxRightRunStudio");
      this.checkBoxRightRunStudio.BackgroundImage = null;
      this.checkBoxRightRunStudio.Font = null;
      this.checkBoxRightRunStudio.Name = "checkBoxRightRunStudio";
      // 
      // groupBox2
      // 
      this.groupBox2.AccessibleDescription = null;
      this.groupBox2.AccessibleName = null;
      resources.ApplyResources(this.groupBox2, "groupBox2");
      this.groupBox2.BackgroundImage = null;
      this.groupBox2.Controls.Add(this.checkBoxRightAlarmEventDelete);
      this.groupBox2.Controls.Add(this.checkBoxRightDeleteLogFile);
      this.groupBox2.Controls.Add(this.checkBoxRightDeleteAlarmFile);
      this.groupBox2.Controls.Add(this.checkBoxRightScript);
      this.groupBox2.Controls.Add(this.checkBoxRightAlarmConfirm);
      this.groupBox2.Controls.Add(this.checkBoxRightProgramEnd);
      this.groupBox2.Font = null;
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.TabStop = false;
      // 
      // checkBoxRightAlarmEventDelete
      // 
      this.checkBoxRightAlarmEventDelete.AccessibleDescription = null;
      this.checkBoxRightAlarmEventDelete.AccessibleName = null;
      resources.ApplyResources(this.checkBoxRightAlarmEventDelete, "checkBoxRightAlarmEventDelete");
      this.checkBoxRightAlarmEventDelete.BackgroundImage = null;
      this.checkBoxRightAlarmEventDelete.Font = null;
      this.checkBoxRightAlarmEventDelete.Name = "checkBoxRightAlarmEventDelete";
      // 
      // checkBoxRightDeleteLogFile
      // 
      this.checkBoxRightDeleteLogFile.AccessibleDescription = null;
      this.checkBoxRightDeleteLogFile.AccessibleName = null;
      resources.ApplyResources(this.checkBoxRightDeleteLogFile, "checkBoxRightDeleteLogFile");
      this.checkBoxRightDeleteLogFile.BackgroundImage = null;
      this.checkBoxRightDeleteLogFile.Font = null;
      this.checkBoxRightDeleteLogFile.Name = "checkBoxRightDeleteLogFile";
      // 
      // checkBoxRightDeleteAlarmFile
      // 
      this.checkBoxRightDeleteAlarmFile.AccessibleDescription = null;
      this.checkBoxRightDeleteAlarmFile.AccessibleName = null;
      resources.ApplyResources(this.checkBoxRightDeleteAlarmFile, "checkBoxRightDeleteAlarmFile");
      this.checkBoxRightDeleteAlarmFile.BackgroundImage = null;
      this.checkBoxRightDeleteAlarmFile.Font = null;
      this.checkBoxRightDeleteAlarmFile.Name = "checkBoxRightDeleteAlarmFile";
      // 
      // checkBoxRightScript
      // 
      this.checkBoxRightScript.AccessibleDescription = null;
      this.checkBoxRightScript.AccessibleName = null;
      resources.ApplyResources(this.checkBoxRightScript, "checkBoxRightScript");
      this.checkBoxRightScript.BackgroundImage = null;
      this.checkBoxRightScript.Font = null;
      this.checkBoxRightScript.Name = "checkBoxRightScript";
      // 
      // checkBoxRightAlarmConfirm
      // 
      this.checkBoxRightAlarmConfirm.AccessibleDescription = null;
      this.checkBoxRightAlarmConfirm.AccessibleName = null;
      resources.ApplyResources(this.checkBoxRightAlarmConfirm, "checkBoxRightAlarmConfirm");
      this.checkBoxRightAlarmConfirm.BackgroundImage = null;
      this.checkBoxRightAlarmConfirm.Font = null;
      this.checkBoxRightAlarmConfirm.Name = "checkBoxRightAlarmConfirm";
      // 
      // checkBoxRightProgramEnd
      // 
      this.checkBoxRightProgramEnd.AccessibleDescription = null;
      this.checkBoxRightProgramEnd.AccessibleName = null;
      resources.ApplyResources(this.checkBoxRightProgramEnd, "checkBoxRightProgramEnd");
      this.checkBoxRightProgramEnd.BackgroundImage = null;
      this.checkBoxRightProgramEnd.Font = null;
      this.checkBoxRightProgramEnd.Name = "checkBoxRightProgramEnd";
      // 
      // groupBox3
      // 
      this.groupBox3.AccessibleDescription = null;
      this.groupBox3.AccessibleName = null;
      resources.ApplyResources(this.groupBox3, "groupBox3");
      this.groupBox3.BackgroundImage = null;
      this.groupBox3.Controls.Add(this.checkBoxSchedule);
      this.groupBox3.Controls.Add(this.checkBoxRightHandInput);
      this.groupBox3.Controls.Add(this.checkBoxRightPlcScanEdit);
      this.groupBox3.Controls.Add(this.checkBoxRightConfigData);
      this.groupBox3.Controls.Add(this.checkBoxRightConfigEtc);
      this.groupBox3.Controls.Add(this.checkBoxRightConfigAlarm);
      this.groupBox3.Controls.Add(this.checkBoxRIghtTagChange);
      this.groupBox3.Font = null;
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.TabStop = false;
      // 
      // checkBoxSchedule
      // 
      this.checkBoxSchedule.AccessibleDescription = null;
      this.checkBoxSchedule.AccessibleName = null;
      resources.ApplyResources(this.checkBoxSchedule, "checkBoxSchedule");
      this.checkBoxSchedule.BackgroundImage = null;
      this.checkBoxSchedule.Font = null;
      this.checkBoxSchedule.Name = "checkBoxSchedule";
      // 
      // checkBoxRightHandInput
      // 
      this.checkBoxRightHandInput.AccessibleDescription = null;
      this.checkBoxRightHandInput.AccessibleName = null;
      resources.ApplyResources(this.checkBoxRightHandInput, "checkBoxRightHandInput");
      this.checkBoxRightHandInput.BackgroundImage = null;
      this.checkBoxRightHandInput.Font = null;
      this.checkBoxRightHandInput.Name = "checkBoxRightHandInput";
      // 
      // checkBoxRightPlcScanEdit
      // 
      this.checkBoxRightPlcScanEdit.AccessibleDescription = null;
      this.checkBoxRightPlcScanEdit.AccessibleName = null;
      resources.ApplyResources(this.checkBoxRightPlcScanEdit, "checkBoxRightPlcScanEdit");
      this.checkBoxRightPlcScanEdit.BackgroundImage = null;
      this.checkBoxRightPlcScanEdit.Font = null;
      this.checkBoxRightPlcScanEdit.Name = "checkBoxRightPlcScanEdit";
      // 
      // checkBoxRightConfigData
      // 
      this.checkBoxRightConfigData.AccessibleDescription = null;
      this.checkBoxRightConfigData.AccessibleName = null;
      resources.ApplyResources(this.checkBoxRightConfigData, "checkBoxRightConfigData");
      this.checkBoxRightConfigData.BackgroundImage = null;
      this.checkBoxRightConfigData.Font = null;
      this.checkBoxRightConfigData.Name = "checkBoxRightConfigData";
      // 
      // checkBoxRightConfigEtc
      // 
      this.checkBoxRightConfigEtc.AccessibleDescription = null;
      this.checkBoxRightConfigEtc.AccessibleName = null;
      resources.ApplyResources(this.checkBoxRightConfigEtc, "checkBoxRightConfigEtc");
      this.checkBoxRightConfigEtc.BackgroundImage = null;
      this.checkBoxRightConfigEtc.Font = null;
      this.checkBoxRightConfigEtc.Name = "checkBoxRightConfigEtc";
      // 
      // checkBoxRightConfigAlarm
      // 
      this.checkBoxRightConfigAlarm.AccessibleDescription = null;
      this.checkBoxRightConfigAlarm.AccessibleName = null;
      resources.ApplyResources(this.checkBoxRightConfigAlarm, "checkBoxRightConfigAlarm");
      this.checkBoxRightConfigAlarm.BackgroundImage = null;
      this.checkBoxRightConfigAlarm.Font = null;
      this.checkBoxRightConfigAlarm.Name = "checkBoxRightConfigAlarm";
      // 
      // checkBoxRIghtTagChange
      // 
      this.checkBoxRIghtTagChange.AccessibleDescription = null;
      this.checkBoxRIghtTagChange.AccessibleName = null;
      resources.ApplyResources(this.checkBoxRIghtTagChange, "checkBoxRIghtTagChange");
      this.checkBoxRIghtTagChange.BackgroundImage = null;
      this.checkBoxRIghtTagChange.Font = null;
      this.checkBoxRIghtTagChange.Name = "checkBoxRIghtTagChange";
      // 
      // groupBox4
      // 
      this.groupBox4.AccessibleDescription = null;
      this.groupBox4.AccessibleName = null;
      resources.ApplyResources(this.groupBox4, "groupBox4");
      this.groupBox4.BackgroundImage = null;
      this.groupBox4.Controls.Add(this.checkBoxRightTagMemberAlarmActive);
      this.groupBox4.Controls.Add(this.checkBoxRightTagMemberViewRange);
      this.groupBox4.Controls.Add(this.checkBoxRightTagMemberDataSave);
      this.groupBox4.Controls.Add(this.checkBoxRightTagMemberAlarmLevel);
      this.groupBox4.Font = null;
      this.groupBox4.Name = "groupBox4";
      this.groupBox4.TabStop = false;
      // 
      // checkBoxRightTagMemberAlarmActive
      // 
      this.checkBoxRightTagMemberAlarmActive.AccessibleDescription = null;
      this.checkBoxRightTagMemberAlarmActive.AccessibleName = null;
      resources.ApplyResources(this.checkBoxRightTagMemberAlarmActive, "checkBoxRightTagMemberAlarmActive");
      this.checkBoxRightTagMemberAlarmActive.BackgroundImage = null;
      this.checkBoxRightTagMemberAlarmActive.Font = null;
      this.checkBoxRightTagMemberAlarmActive.Name = "checkBoxRightTagMemberAlarmActive";
      this.checkBoxRightTagMemberAlarmActive.CheckedChanged += new System.EventHandler(this.checkBoxRightTagMemberAlarmActive_CheckedChanged);
      // 
      // checkBoxRightTagMemberViewRange
      // 
      this.checkBoxRightTagMemberViewRange.AccessibleDescription = null;
      this.checkBoxRightTagMemberViewRange.AccessibleName = null;
      resources.ApplyResources(this.checkBoxRightTagMemberViewRange, "checkBoxRightTagMemberViewRange");
      this.checkBoxRightTagMemberViewRange.BackgroundImage = null;
      this.checkBoxRightTagMemberViewRange.Font = null;
      this.checkBoxRightTagMemberViewRange.Name = "checkBoxRightTagMemberViewRange";
      // 
      // checkBoxRightTagMemberDataSave
      // 
      this.checkBoxRightTagMemberDataSave.AccessibleDescription = null;
      this.checkBoxRightTagMemberDataSave.AccessibleName = null;
      resources.ApplyResources(this.checkBoxRightTagMemberDataSave, "checkBoxRightTagMemberDataSave");
      this.checkBoxRightTagMemberDataSave.BackgroundImage = null;
      this.checkBoxRightTagMemberDataSave.Font = null;
      this.checkBoxRightTagMemberDataSave.Name = "checkBoxRightTagMemberDataSave";
      // 
      // checkBoxRightTagMemberAlarmLevel
      // 
      this.checkBoxRightTagMemberAlarmLevel.AccessibleDescription = null;
      this.checkBoxRightTagMemberAlarmLevel.AccessibleName = null;
      resources.ApplyResources(this.checkBoxRightTagMemberAlarmLevel, "checkBoxRightTagMemberAlarmLevel");
      this.checkBoxRightTagMemberAlarmLevel.BackgroundImage = null;
      this.checkBoxRightTagMemberAlarmLevel.Font = null;
      this.checkBoxRightTagMemberAlarmLevel.Name = "checkBoxRightTagMemberAlarmLevel";
      // 
      // tabPageSmartPhone
      // 
      this.tabPageSmartPhone.AccessibleDescription = null;
      this.tabPageSmartPhone.AccessibleName = null;
      resources.ApplyResources(this.tabPageSmartPhone, "tabPageSmartPhone");
      this.tabPageSmartPhone.BackgroundImage = null;
      this.tabPageSmartPhone.Controls.Add(this.groupBox5);
      this.tabPageSmartPhone.Font = null;
      this.tabPageSmartPhone.Name = "tabPageSmartPhone";
      this.tabPageSmartPhone.UseVisualStyleBackColor = true;
      // 
      // groupBox5
      // 
      this.groupBox5.AccessibleDescription = null;
      this.groupBox5.AccessibleName = null;
      resources.ApplyResources(this.groupBox5, "groupBox5");
      this.groupBox5.BackgroundImage = null;
      this.groupBox5.Controls.Add(this.buttonSmartPhoneStartupPage);
      this.groupBox5.Controls.Add(this.checkBoxSmartPhoneUseGraphic);
      this.groupBox5.Controls.Add(this.textBoxSmartPhoneStartupPage);
      this.groupBox5.Controls.Add(this.label5);
      this.groupBox5.Font = null;
      this.groupBox5.Name = "groupBox5";
      this.groupBox5.TabStop = false;
      // 
      // buttonSmartPhoneStartupPage
      // 
      this.buttonSmartPhoneStartupPage.AccessibleDescription = null;
      this.buttonSmartPhoneStartupPage.AccessibleName = null;
      resources.ApplyResources(this.buttonSmartPhoneStartupPage, "buttonSmartPhoneStartupPage");
      this.buttonSmartPhoneStartupPage.BackgroundImage = null;
      this.buttonSmartPhoneStartupPage.Font = null;
      this.buttonSmartPhoneStartupPage.Name = "buttonSmartPhoneStartupPage";
      this.buttonSmartPhoneStartupPage.UseVisualStyleBackColor = true;
      this.buttonSmartPhoneStartupPage.Click += new System.EventHandler(this.buttonSmartPhoneStartupPage_Click);
      // 
      // checkBoxSmartPhoneUseGraphic
      // 
      this.checkBoxSmartPhoneUseGraphic.AccessibleDescription = null;
      this.checkBoxSmartPhoneUseGraphic.AccessibleName = null;
      resources.ApplyResources(this.checkBoxSmartPhoneUseGraphic, "checkBoxSmartPhoneUseGraphic");
      this.checkBoxSmartPhoneUseGraphic.BackgroundImage = null;
      this.checkBoxSmartPhoneUseGraphic.Font = null;
      this.checkBoxSmartPhoneUseGraphic.Name = "checkBoxSmartPhoneUseGraphic";
      this.checkBoxSmartPhoneUseGraphic.UseVisualStyleBackColor = true;
      // 
      // textBoxSmartPhoneStartupPage
      // 
      this.textBoxSmartPhoneStartupPage.AccessibleDescription = null;
      this.textBoxSmartPhoneStartupPage.AccessibleName = null;
      resources.ApplyResources(this.textBoxSmartPhoneStartupPage, "textBoxSmartPhoneStartupPage");
      this.textBoxSmartPhoneStartupPage.BackgroundImage = null;
      this.textBoxSmartPhoneStartupPage.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.textBoxSmartPhoneStartupPage.Font = null;
      this.textBoxSmartPhoneStartupPage.Name = "textBoxSmartPhoneStartupPage";
      // 
      // label5
      // 
      this.label5.AccessibleDescription = null;
      this.label5.AccessibleName = null;
      resources.ApplyResources(this.label5, "label5");
      this.label5.Font = null;
      this.label5.Name = "label5";
      // 
      // tabPageMembers
      // 
      this.tabPageMembers.AccessibleDescription = null;
      this.tabPageMembers.AccessibleName = null;
      resources.ApplyResources(this.tabPageMembers, "tabPageMembers");
      this.tabPageMembers.BackgroundImage = null;
      this.tabPageMembers.Controls.Add(this.listBoxMembers);
      this.tabPageMembers.Controls.Add(this.buttonDeleteMember);
      this.tabPageMembers.Controls.Add(this.buttonAddMember);
      this.tabPageMembers.Font = null;
      this.tabPageMembers.Name = "tabPageMembers";
      this.tabPageMembers.UseVisualStyleBackColor = true;
      // 
      // listBoxMembers
      // 
      this.listBoxMembers.AccessibleDescription = null;
      this.listBoxMembers.AccessibleName = null;
      resources.ApplyResources(this.listBoxMembers, "listBoxMembers");
      this.listBoxMembers.BackgroundImage = null;
      this.listBoxMembers.Font = null;
      this.listBoxMembers.FormattingEnabled = true;
      this.listBoxMembers.Name = "listBoxMembers";
      // 
      // buttonDeleteMember
      // 
      this.buttonDeleteMember.AccessibleDescription = null;
      this.buttonDeleteMember.AccessibleName = null;
      resources.ApplyResources(this.buttonDeleteMember, "buttonDeleteMember");
      this.buttonDeleteMember.BackgroundImage = null;
      this.buttonDeleteMember.Font = null;
      this.buttonDeleteMember.Name = "buttonDeleteMember";
      this.buttonDeleteMember.Click += new System.EventHandler(this.buttonDeleteMember_Click);
      // 
      // buttonAddMember
      // 
      this.buttonAddMember.AccessibleDescription = null;
      this.buttonAddMember.AccessibleName = null;
      resources.ApplyResources(this.buttonAddMember, "buttonAddMember");
      this.buttonAddMember.BackgroundImage = null;
      this.buttonAddMember.Font = null;
      this.buttonAddMember.Name = "buttonAddMember";
      this.buttonAddMember.Click += new System.EventHandler(this.buttonAddMember_Click);
      // 
      // buttonOK
      // 
      this.buttonOK.AccessibleDescription = null;
      this.buttonOK.AccessibleName = null;
      resources.ApplyResources(this.buttonOK, "buttonOK");
      this.buttonOK.BackgroundImage = null;
      this.buttonOK.Font = null;
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.AccessibleDescription = null;
      this.buttonCancel.AccessibleName = null;
      resources.ApplyResources(this.buttonCancel, "buttonCancel");
      this.buttonCancel.BackgroundImage = null;
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Font = null;
      this.buttonCancel.Name = "buttonCancel";
      // 
      // FormUserProperty
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.BackgroundImage = null;
      this.CancelButton = this.buttonCancel;
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.tabControl1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = null;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormUserProperty";
      this.ShowInTaskbar = false;
      this.Load += new System.EventHandler(this.FormUserProperty_Load);
      this.tabControl1.ResumeLayout(false);
      this.tabPageUser.ResumeLayout(false);
      this.tabPageUser.PerformLayout();
      this.tabPageWeb.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWebValueUpdateTime)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.tabPage3.ResumeLayout(false);
      this.tabPage4.ResumeLayout(false);
      this.groupBox2.ResumeLayout(false);
      this.groupBox3.ResumeLayout(false);
      this.groupBox4.ResumeLayout(false);
      this.tabPageSmartPhone.ResumeLayout(false);
      this.groupBox5.ResumeLayout(false);
      this.groupBox5.PerformLayout();
      this.tabPageMembers.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Copies the entry into the controls, then reshapes the dialog. A user loses the Members tab;
    /// a group loses the Web and SmartPhone tabs and the password options and gets group captions.
    /// The OEM type may remove further tabs.
    /// </summary>
    private void FormUserProperty_Load(object sender, System.EventArgs e)
    {
      textBoxUsername.Text			= infoUser.sUsername;
      textBoxDescription.Text			= infoUser.sDescription;
      checkBoxRightAlarmConfirm.Checked		= infoUser.bRightAlarmEventConfirm;
      checkBoxRightAlarmEventDelete.Checked	= infoUser.bRightAlarmEventDelete;
      checkBoxRightConfigAlarm.Checked		= infoUser.bRightConfigAlarm;
      checkBoxRightConfigEtc.Checked			= infoUser.bRightConfigEtc;
      checkBoxRightProgramEnd.Checked			= infoUser.bRightProgrammEnd;
      checkBoxRIghtTagChange.Checked			= infoUser.bRightTagChange;
      checkBoxRightTagMemberAlarmLevel.Checked	= infoUser.bRightTagMemberAlarmLevel;
      checkBoxRightTagMemberDataSave.Checked	= infoUser.bRightTagMemberDataSave;
      checkBoxRightTagMemberViewRange.Checked	= infoUser.bRightTagMemberViewRange;
      checkBoxRightConfigData.Checked			= infoUser.bRightConfigData;
      checkBoxRightScript.Checked				= infoUser.bRightScript;
      checkBoxRightPlcScanEdit.Checked		= infoUser.bRightPlcScanEdit;
      checkBoxRightTagMemberAlarmActive.Checked	= infoUser.bRightTagMemberAlarmActive;
      checkBoxRightHandInput.Checked			= infoUser.bRightHandInput;
      checkBoxRightDeleteAlarmFile.Checked	= infoUser.bRightDeleteAlarmFile;
      checkBoxRightDeleteLogFile.Checked		= infoUser.bRightDeleteLogFile;
      checkBoxSchedule.Checked				= infoUser.bRightScheduleSetup;
      checkBoxRightRunStudio.Checked			= infoUser.bRightRunStudio;

      // The comparison is on the exact type, so a subclass of UserInfoStruct would take the group
      // branch.
      if(infoUser.GetType() == typeof(AutoLibLocal.UserInfoStruct))
      {
        AutoLibLocal.UserInfoStruct infoUserLocal = (AutoLibLocal.UserInfoStruct)infoUser;
        numericUpDownWebValueUpdateTime.Value	= infoUserLocal.nWebValueUpdateTime;
        textBoxStartPage.Text					= infoUserLocal.sStartPage;
        checkBoxAutoOpenStartPage.Checked		= infoUserLocal.bAutoOpenStartPage;

        checkBoxSmartPhoneUseGraphic.Checked	= infoUserLocal.bSmartPhoneUseGraphic;
        textBoxSmartPhoneStartupPage.Text		= infoUserLocal.sSmartPhoneStartupPage;

        checkBoxUseAutoLockOnPasswordMismatched.Checked	= infoUserLocal.bUseAutoLockOnPasswordMismatched;
        checkBoxUsePasswordCharactorSecurity.Checked	= infoUserLocal.bUsePasswordCharactorSecurity;
        checkBoxUsePasswordExpiryDays.Checked			= infoUserLocal.bUsePasswordExpiryDays;

        // Users have no member list, so the Members tab is dropped.
        tabControl1.TabPages.Remove(tabPageMembers);
      }
      else
      {
        AutoLibLocal.GroupInfoStruct infoGroupLocal = (AutoLibLocal.GroupInfoStruct)infoUser;
        for(int i = 0; i < infoGroupLocal.arrayMembers.Count; i++)
        {
          listBoxMembers.Items.Add(infoGroupLocal.arrayMembers[i]);
        }
        tabControl1.TabPages.Remove(tabPageWeb);
        tabControl1.TabPages.Remove(tabPageSmartPhone);

        // Password options apply only to users. Hiding them leaves their values untouched, and the
        // group branch of the OK handler never reads them.
        checkBoxUseAutoLockOnPasswordMismatched.Visible = false;
        checkBoxUsePasswordCharactorSecurity.Visible = false;
        checkBoxUsePasswordExpiryDays.Visible = false;

        // Only a Korean check is made here; every other language gets the English captions.
        if(NetTools.Tools.IsLangKorean())
        {
          this.Text = "그룹 속성 설정";
          tabPageUser.Text = "그룹";
          labelUsername.Text = "그룹명";
        }
        else
        {
          this.Text = "Group Properties";
          tabPageUser.Text = "Group";
          labelUsername.Text = "Group name";
        }

      }

      int nRightImageIndex = 0;
      AutoLibLocal.TagPublicClass tagStruct;
      // Lists every tag in TagLib.tagListAll, not only the ones the entry already has, so a right
      // can be granted on any tag. Example: with arrayTag {"T1"} and T1 a DI tag, T1's row gets
      // image 3 and "1", while a DO tag not in arrayTag gets image 4 and "0".
      for(int i = 0; i < AutoLibLocal.TagLib.tagListAll.Length; i++)
      {
        tagStruct = AutoLibLocal.TagLib.GetStructPublic(AutoLibLocal.TagLib.tagListAll[i]);

        bool bHaveRight = false;
        // A linear scan with exact, case-sensitive string equality. An empty arrayTag leaves every
        // row at "0".
        for(int j = 0; j < infoUser.arrayTag.Count; j++)
        {
          if(infoUser.arrayTag[j] == tagStruct.tag)
          {
            bHaveRight = true;
            break;
          }
        }

        nRightImageIndex = GetImageIndex(tagStruct.tag, bHaveRight);
        System.Windows.Forms.ListViewItem item = listViewTag.Items.Add(tagStruct.tag, nRightImageIndex);
        item.SubItems.Add(tagStruct.description);
        item.SubItems.Add(bHaveRight ? "1" : "0");
      }

      bool bAdminFlag;
      // In ADMIN_MODE, OK is enabled only if the user in SharedData.userInfo has every right. In
      // any other mode it is always enabled. When it is disabled, the dialog can still be viewed
      // and cancelled.
      if(AutoLibLocal.TotalConfig.defineMode == AutoLibLocal.EnumDefineMode.ADMIN_MODE)
      {
        bAdminFlag = AutoLib.SharedData.userInfo.IsHaveAllRights();
      }
      else
      {
        bAdminFlag = true;
      }
      this.buttonOK.Enabled = bAdminFlag;



      // The first OEM type forces password character security on and hides it. It also removes the
      // Web, SmartPhone and rights tabs and hides RunStudio. The loaded right flags are still
      // written back on OK, and for a user the forced check is saved.
      if(AutoLibLocal.TotalConfig.eOemType == AutoLibLocal.EnumOemType.RALVARIO)
      {
        checkBoxUsePasswordCharactorSecurity.Checked = true;
        checkBoxUsePasswordCharactorSecurity.Visible = false;

        tabControl1.TabPages.Remove(tabPageWeb);
        tabControl1.TabPages.Remove(tabPageSmartPhone);

        checkBoxRightRunStudio.Visible = false;
        tabControl1.TabPages.Remove(tabPage4);
      }
      else if(AutoLibLocal.TotalConfig.eOemType == AutoLibLocal.EnumOemType.QUAREVAN)
      {
        // The second OEM type keeps the rights tab but drops the Web and SmartPhone pages.
        tabControl1.TabPages.Remove(tabPageWeb);
        tabControl1.TabPages.Remove(tabPageSmartPhone);
      }

    }

    /// <summary>
    /// Validates the name in a fixed order: the 30-character limits, emptiness, the OEM rules, the
    /// 39-character cap, forbidden characters, then the reserved and duplicate names for a new
    /// entry. Each failure returns with the dialog still open, and only after all checks pass are
    /// the controls written back and the entry saved.
    /// </summary>
    private void buttonOK_Click(object sender, System.EventArgs e)
    {
      // When the NetTools helper returns true for either box, the handler returns at once, before
      // any other check.
      if(NetTools.TextBoxTool.CheckTextBoxLimitOver(textBoxUsername, 30)) return;
      if(NetTools.TextBoxTool.CheckTextBoxLimitOver(textBoxDescription, 30)) return;

      // 사용자 명칭 추가 오류 점검
      String sTempUsername = textBoxUsername.Text;
      // The name is trimmed before every later check, and the trimmed form is what gets stored, so
      // "  OP1 " is saved as "OP1".
      sTempUsername = sTempUsername.Trim();
      if(sTempUsername.Length == 0)
      {
        if(NetTools.Tools.IsLangKorean())
          MessageBox.Show("사용자명이 필요합니다.", "입력오류");
        else if(NetTools.Tools.IsLangChinese())
          MessageBox.Show("请输入用户名。", "输入错误");
        else
          MessageBox.Show("You must input the username.", "Username error");
        return;
      }

      // The first OEM type requires at least five characters, including at least one ASCII letter.
      // "12345" passes the length rule but fails the letter rule, while "op1" fails on length.
      if(AutoLibLocal.TotalConfig.eOemType == AutoLibLocal.EnumOemType.RALVARIO)
      {
        // OEM 사용자명 규정
        if(sTempUsername.Length < 5)
        {
          if(NetTools.Tools.IsLangKorean())
            MessageBox.Show("사용자명은 5글자 이상이어야 합니다.", "입력오류");
          else
            MessageBox.Show("Username length must be at least 5 characters.", "Username error");
          return;
        }

        int nLetterCount = 0;
        for(int i = 0; i < sTempUsername.Length; i++)
        {
          // Only ASCII a–z and A–Z count here; letters from other scripts, such as Hangul, do not.
          if(sTempUsername[i] >= 'a' && sTempUsername[i] <= 'z')
            nLetterCount++;
          else if(sTempUsername[i] >= 'A' && sTempUsername[i] <= 'Z')
            nLetterCount++;
        }
        if(nLetterCount < 1)
        {
          if(NetTools.Tools.IsLangKorean())
            MessageBox.Show("사용자명은 문자가 1글자 이상 포함되어야 합니다.", "입력오류");
          else
            MessageBox.Show("Username must be at least one letter character.", "Username error");
          return;
        }

      }


      // The cap applies after trimming, so a trimmed name of 40 characters is rejected.
      if(sTempUsername.Length > 39)
      {
        if(NetTools.Tools.IsLangKorean())
          MessageBox.Show("사용자명은 39자까지 허용됩니다.\n" + "현재" + textBoxUsername.Text.Length.ToString() + "자", "입력오류");
        else
          MessageBox.Show("Username lengh must be small than 40.\n" + "Current length" + textBoxUsername.Text.Length.ToString(),		"Username length error");
        return;
      }

      // Characters rejected anywhere in the name. Space is not in the set, so spaces inside the
      // name survive the trim and are allowed.
      char[] UsernameBadCharactors =
        {
          '~', 
          '`', 
          '!', '@', '#', '$', '%', '^', '&', '*', '(', ')',
          '-', '+', '=', 
          '|', '\\', '{', '}', '[', ']', ':', ';', 
          '\"', '\'', '<', '>', ',', '.', '?', '/',
          '\t'
        };

      // On any match, the message lists the whole set rather than the offending character.
      if(sTempUsername.IndexOfAny(UsernameBadCharactors) != -1)
      {
        if(NetTools.Tools.IsLangKorean())
        {
          string str = "아래의 문자는 사용자명으로 사용될 수 없습니다.\n";
          for(int i = 0; i < UsernameBadCharactors.Length; i++)
          {
            str += string.Format(" {0} ", UsernameBadCharactors[i]);
          }
          MessageBox.Show(str, "사용자명 오류");
        }
        else if(NetTools.Tools.IsLangChinese())
        {
          string str = "用户名不能包含下列任何字符之一。\n";
          for(int i = 0; i < UsernameBadCharactors.Length; i++)
          {
            str += string.Format(" {0} ", UsernameBadCharactors[i]);
          }
          MessageBox.Show(str, "用户名错误");
        }
        else
        {
          string str = "The following characters cannot contain by username.\n";
          for(int i = 0; i < UsernameBadCharactors.Length; i++)
          {
            str += string.Format(" {0} ", UsernameBadCharactors[i]);
          }
          MessageBox.Show(str, "Username error");
        }

        return;
      }

      // The name is upper-cased before it is stored. The compares below also ignore case, so
      // "admin" and "Admin" both hit the reserved name.
      sTempUsername = sTempUsername.ToUpper();


      // 사용자 또는 그룹명이 ADMIN, 그룹명과 사용자명은 동일할 수 없음, 동일한 사용자/그룹 이름이 존재할 수 없음.
      if(!bModifyFlag)
      {
        // The reserved name is rejected only for a new entry.
        if(string.Compare(sTempUsername, "ADMIN", true) == 0)
        {
          if(NetTools.Tools.IsLangKorean())
            MessageBox.Show("'ADMIN' 은 이미 관리자명으로 사용되고 있습니다.", "오류");		
          else
            MessageBox.Show("'ADMIN' is already used as an administrator name.", "Error");		
          return;
        }

        // A new name must not match any existing group or user, ignoring case, and the message
        // title shows the clashing name. When bModifyFlag is true, none of these checks runs.
        for(int i = 0; i < arrayGroups.Count; i++)
        {
          AutoLibLocal.GroupInfoStruct group = arrayGroups[i];
          if(string.Compare(sTempUsername, group.sUsername, true)  == 0)
          {
            if(NetTools.Tools.IsLangKorean())
              MessageBox.Show("같은 이름의 그룹명이 이미 존재합니다.", sTempUsername);
            else
              MessageBox.Show("Same name is already exists in the groups", sTempUsername);
            return;
          }
        }
        for(int i = 0; i < arrayUsers.Count; i++)
        {
          AutoLibLocal.UserInfoStruct user = arrayUsers[i];
          if(string.Compare(sTempUsername, user.sUsername, true)  == 0)
          {
            if(NetTools.Tools.IsLangKorean())
              MessageBox.Show("같은 이름의 사용자명이 이미 존재합니다.", sTempUsername);
            else
              MessageBox.Show("Same name is already exists in the users", sTempUsername);
            return;
          }
        }
      }

      // modify UserInfoStruct.
      infoUser.sUsername				= sTempUsername;
      // From here on the entry is overwritten. Every right flag is copied even when its tab was
      // removed, so hidden check boxes return their loaded or forced values.
      infoUser.sDescription			= textBoxDescription.Text;
      infoUser.bRightAlarmEventConfirm		= checkBoxRightAlarmConfirm.Checked;
      infoUser.bRightAlarmEventDelete			= checkBoxRightAlarmEventDelete.Checked;
      infoUser.bRightConfigAlarm				= checkBoxRightConfigAlarm.Checked;
      infoUser.bRightConfigEtc				= checkBoxRightConfigEtc.Checked;
      infoUser.bRightProgrammEnd				= checkBoxRightProgramEnd.Checked;
      infoUser.bRightTagChange				= checkBoxRIghtTagChange.Checked;
      infoUser.bRightTagMemberAlarmLevel		= checkBoxRightTagMemberAlarmLevel.Checked;
      infoUser.bRightTagMemberDataSave		= checkBoxRightTagMemberDataSave.Checked;
      infoUser.bRightTagMemberViewRange		= checkBoxRightTagMemberViewRange.Checked;
      infoUser.bRightConfigData				= checkBoxRightConfigData.Checked;
      infoUser.bRightScript					= checkBoxRightScript.Checked;
      infoUser.bRightPlcScanEdit			= checkBoxRightPlcScanEdit.Checked;
      infoUser.bRightTagMemberAlarmActive	= checkBoxRightTagMemberAlarmActive.Checked;
      infoUser.bRightHandInput			= checkBoxRightHandInput.Checked;
      infoUser.bRightDeleteAlarmFile		= checkBoxRightDeleteAlarmFile.Checked;
      infoUser.bRightDeleteLogFile		= checkBoxRightDeleteLogFile.Checked;
      infoUser.bRightScheduleSetup		= checkBoxSchedule.Checked;
      infoUser.bRightRunStudio			= checkBoxRightRunStudio.Checked;


      // Counts the rows marked "1" in column 2.
      int nRightOnCount = 0;
      for(int i = 0; i < listViewTag.Items.Count; i++)
      {
        System.Windows.Forms.ListViewItem item = listViewTag.Items[i];
        if(item.SubItems[2].Text == "1")
        {
          nRightOnCount++;
        }
      }

      // arrayTag is cleared first, then each row marked "1" is appended in list order. A tag name
      // that was in arrayTag but not in tagListAll has no row, so it is dropped.
      infoUser.arrayTag.Clear();
      if(nRightOnCount > 0)
      {
        for(int i = 0; i < listViewTag.Items.Count; i++)
        {
          System.Windows.Forms.ListViewItem item = listViewTag.Items[i];
          if(item.SubItems[2].Text == "1")
          {
            infoUser.arrayTag.Add(item.SubItems[0].Text);
          }
        }
      }


      // Users also get the web, smartphone and password fields. NetTools.ConvertTool turns the
      // NumericUpDown's decimal into an int.
      if(infoUser.GetType() == typeof(AutoLibLocal.UserInfoStruct))
      {
        AutoLibLocal.UserInfoStruct infoUserLocal = (AutoLibLocal.UserInfoStruct)infoUser;
        infoUserLocal.nWebValueUpdateTime				= NetTools.ConvertTool.ToInt32(numericUpDownWebValueUpdateTime.Value);
        infoUserLocal.sStartPage						= textBoxStartPage.Text;
        infoUserLocal.bAutoOpenStartPage				= checkBoxAutoOpenStartPage.Checked;
        infoUserLocal.bSmartPhoneUseGraphic				= checkBoxSmartPhoneUseGraphic.Checked;
        infoUserLocal.sSmartPhoneStartupPage			= textBoxSmartPhoneStartupPage.Text;
        infoUserLocal.bUseAutoLockOnPasswordMismatched	= checkBoxUseAutoLockOnPasswordMismatched.Checked;
        infoUserLocal.bUsePasswordCharactorSecurity		= checkBoxUsePasswordCharactorSecurity.Checked;
        infoUserLocal.bUsePasswordExpiryDays			= checkBoxUsePasswordExpiryDays.Checked;

        // 저장하지 않습니다.
        // OEM 계정 신규 생성 윈도우는 수정 모드일 때에만 속성 다이얼로그가 뜹니다.
        // OEM 신규 계정 신규 추가는 id/pw 2개로 결정된 상태이므로 기본값 상태로 추가 저장하지 않습니다.
        if(!bModifyFlag && AutoLibLocal.TotalConfig.eOemType == AutoLibLocal.EnumOemType.RALVARIO)
        {
        }
        else
        {
          // Saves under the validated, upper-cased name.
          infoUserLocal.SaveUser(infoUser.sUsername);
        }

      }
      else
      {
        AutoLibLocal.GroupInfoStruct infoGroupLocal = (AutoLibLocal.GroupInfoStruct)infoUser;
        // The member list is replaced wholesale from the list box, and the group is then saved
        // whether it is new or being modified.
        infoGroupLocal.arrayMembers.Clear();
        for(int i = 0; i < listBoxMembers.Items.Count; i++)
        {
          infoGroupLocal.arrayMembers.Add((string)listBoxMembers.Items[i]);
        }
        infoGroupLocal.SaveGroup(infoUser.sUsername);
      }

      // Reached only when every check has passed. The Cancel button carries DialogResult.Cancel,
      // so the caller can tell the two outcomes apart.
      DialogResult = DialogResult.OK;
      this.Close();
    }


    /// <summary>
    /// Maps a tag to its icon. The base index is 2, 4, 6, 8 or 10 for DI, DO, AI, AO or IO_MEM and
    /// 0 for any other type, plus one when flag is true. For example, an AO tag with the right
    /// gives 9, and a tag of another type without it gives 0. The tag is looked up again by name
    /// through TagLib.GetStructPublic.
    /// </summary>
    private int GetImageIndex(string tag, bool flag)
    {
      int[] index = new int[1];
      AutoLibLocal.TagPublicClass structTag = AutoLibLocal.TagLib.GetStructPublic(tag, ref index);

      int originIndex = 0;
      if(structTag.enumTagType == AutoLibLocal.EnumTagType.DI)
        originIndex = 2;
      else if(structTag.enumTagType == AutoLibLocal.EnumTagType.DO)
        originIndex = 4;
      else if(structTag.enumTagType == AutoLibLocal.EnumTagType.AI)
        originIndex = 6;
      else if(structTag.enumTagType == AutoLibLocal.EnumTagType.AO)
        originIndex = 8;
      else if(structTag.enumTagType == AutoLibLocal.EnumTagType.IO_MEM)
        originIndex = 10;
      else
        originIndex = 0;

      if(flag) originIndex++;

      return originIndex;
    }

    /// <summary>
    /// Grants the right on every selected row by setting column 2 to "1" and switching to the odd
    /// icon. With no selection it does nothing, and nothing reaches the entry until OK.
    /// </summary>
    private void buttonTagRightOn_Click(object sender, System.EventArgs e)
    {
      for(int i = 0; i < listViewTag.SelectedItems.Count; i++)
      {
        System.Windows.Forms.ListViewItem item = listViewTag.SelectedItems[i];

        item.SubItems[2].Text = "1";
        item.ImageIndex = GetImageIndex(item.SubItems[0].Text, true);
      }
    }

    /// <summary>
    /// The mirror of the grant handler: it sets "0" and the even icon on the selected rows only.
    /// </summary>
    private void buttonTagRightOff_Click(object sender, System.EventArgs e)
    {
      for(int i = 0; i < listViewTag.SelectedItems.Count; i++)
      {
        System.Windows.Forms.ListViewItem item = listViewTag.SelectedItems[i];

        item.SubItems[2].Text = "0";
        item.ImageIndex = GetImageIndex(item.SubItems[0].Text, false);
      }

    }

    private void textBoxUsername_TextChanged(object sender, System.EventArgs e)
    {

    }

    private void checkBoxRightTagMemberAlarmActive_CheckedChanged(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Lets the user pick a .modx file, accepts it only if it lies under the project's graphic
    /// folder, and stores its path relative to that folder.
    /// </summary>
    private void buttonSmartPhoneStartupPage_Click(object sender, System.EventArgs e)
    {
      System.Windows.Forms.OpenFileDialog openFileDialog = new OpenFileDialog();
      openFileDialog.Filter = "Module files (*.modx)|*.modx";
      // Starts in the project's graphic folder until a file has been accepted, then in the folder
      // of the last accepted file.
      if(sInitialDirectory == null)
        openFileDialog.InitialDirectory = AutoLibLocal.TotalConfig.sDirWorkProject + "\\graphic";
      else
        openFileDialog.InitialDirectory = sInitialDirectory;


      if(openFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
      {
        // 프로젝트 폴더 확인
        string sProjectGraphicDirectory = AutoLibLocal.TotalConfig.sDirWorkProject + "\\graphic";
        // Prefix match ignoring case, the separator after the folder name included, so that a
        // sibling folder such as "graphic2" does not pass.
        if(string.Compare(sProjectGraphicDirectory + System.IO.Path.DirectorySeparatorChar, 0, openFileDialog.FileName, 0, sProjectGraphicDirectory.Length + 1, true) != 0)
        {
          if(NetTools.Tools.IsLangKorean())
            MessageBox.Show("프로젝트 폴더에 있는 모듈 파일만 사용할 수 있습니다.", "폴더 오류");
          else if(NetTools.Tools.IsLangChinese())
            MessageBox.Show("只可使用工程项目文件夹中的模块文件。", "文件夹错误");
          else
            MessageBox.Show("Use module file on project directory.", "Directory Error");
        }
        else
        {
          // Strips the folder and its separator. With sDirWorkProject "C:\P", choosing
          // "C:\P\graphic\sub\a.modx" stores "sub\a.modx", while "C:\P\graphic2\a.modx" fails the
          // prefix check above.
          textBoxSmartPhoneStartupPage.Text = openFileDialog.FileName.Substring(sProjectGraphicDirectory.Length + 1);
          // Remembered only after an accepted file, so a rejected choice does not move the
          // starting folder.
          sInitialDirectory = System.IO.Path.GetDirectoryName(openFileDialog.FileName);
        }
      }
      // Disposed whether the dialog was accepted, rejected or cancelled.
      openFileDialog.Dispose();
    }

    /// <summary>
    /// Opens FormSelectUser over arrayUsers. A name already in the list (an exact, case-sensitive
    /// match) is only selected; otherwise the chosen name is appended. The picker is disposed on
    /// every path.
    /// </summary>
    private void buttonAddMember_Click(object sender, System.EventArgs e)
    {
      FormSelectUser formSelectUser = new FormSelectUser(arrayUsers);
      formSelectUser.StartPosition = FormStartPosition.CenterParent;
      if(formSelectUser.ShowDialog(this) == DialogResult.OK)
      {
        for(int i = 0; i < listBoxMembers.Items.Count; i++)
        {
          if((string)listBoxMembers.Items[i] == formSelectUser.sSelectedUser)
          {
            // 이미 목록에 있음.
            listBoxMembers.SelectedIndex = i;
            formSelectUser.Dispose();
            return;
          }
        }
        // 추가.
        listBoxMembers.Items.Add(formSelectUser.sSelectedUser);
      }
      formSelectUser.Dispose();
    }

    private void buttonDeleteMember_Click(object sender, System.EventArgs e)
    {
      // With nothing selected it only shows a message. Otherwise it removes the selected row, and
      // the group's stored members change only when OK is pressed.
      if(listBoxMembers.SelectedIndex == -1)
      {
        MessageBox.Show("Select a member to delete.", "Selection Error");
      }
      else
      {
        listBoxMembers.Items.RemoveAt(listBoxMembers.SelectedIndex);
      }
    }


  }
}
