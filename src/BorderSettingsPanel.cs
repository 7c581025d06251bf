using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

public sealed class BorderSettingsPanel : EditorControl, IBorderPanel
{
    private IContainer components;
    private GroupBox m_group;
    private CheckBox m_checkLiveWallpaper;
    private Label m_labelTitle;
    private ColorSwatchButton m_colorTitle;
    private Label m_labelCroppedImage;
    private RectangleEditor m_imageArea;
    private Button m_buttonLiveCropArea;
    private ColorSwatchButton m_colorInfo;
    private ComboBox m_comboViewMode;
    private Label m_labelViewMode;
    private ColorSwatchButton m_colorFile;
    private ColorSwatchButton m_colorDir;
    private Label m_labelDir;
    private ColorSwatchButton m_colorFiletype;
    private ColorSwatchButton m_colorText;
    private Label m_labelText;
    private ColorSwatchButton m_colorArchive;
    private ColorSwatchButton m_colorSelected;
    private Label m_labelShortcut;
    private ColorSwatchButton m_colorShortcut;
    private AboutPanel m_ui;
    private BorderModel m_disp;
    private bool m_updating;

    public BorderSettingsPanel(AboutPanel ui, BorderModel disp)
    {
        InitializeComponent();
        m_checkLiveWallpaper.CheckedChanged += new EventHandler(this.OnEnabledChanged);
        m_colorTitle.AddColorChanged(new EventHandler(this.OnColorChanged));
        m_colorInfo.AddColorChanged(new EventHandler(this.OnColorChanged));
        m_colorText.AddColorChanged(new EventHandler(this.OnColorChanged));
        m_colorFiletype.AddColorChanged(new EventHandler(this.OnColorChanged));
        m_colorDir.AddColorChanged(new EventHandler(this.OnColorChanged));
        m_colorFile.AddColorChanged(new EventHandler(this.OnColorChanged));
        m_colorSelected.AddColorChanged(new EventHandler(this.OnColorChanged));
        m_colorArchive.AddColorChanged(new EventHandler(this.OnColorChanged));
        m_colorShortcut.AddColorChanged(new EventHandler(this.OnColorChanged));
        m_comboViewMode.SelectedIndexChanged += new EventHandler(this.OnViewModeChanged);
        m_imageArea.AddCropChanged(new EventHandler(this.OnCropChanged));
        m_imageArea.MouseClick += new MouseEventHandler(this.OnImageAreaMouseClick);
        m_buttonLiveCropArea.Click += new EventHandler(this.OnCropButtonClick);
        m_ui = ui;
        m_disp = disp;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
         {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(BorderSettingsPanel));
        m_group = new GroupBox();
        m_colorShortcut = new ColorSwatchButton();
        m_colorArchive = new ColorSwatchButton();
        m_colorSelected = new ColorSwatchButton();
        m_labelShortcut = new Label();
        m_colorFile = new ColorSwatchButton();
        m_colorDir = new ColorSwatchButton();
        m_labelDir = new Label();
        m_colorFiletype = new ColorSwatchButton();
        m_colorText = new ColorSwatchButton();
        m_labelText = new Label();
        m_colorInfo = new ColorSwatchButton();
        m_buttonLiveCropArea = new Button();
        m_imageArea = new RectangleEditor();
        m_labelCroppedImage = new Label();
        m_comboViewMode = new ComboBox();
        m_labelViewMode = new Label();
        m_colorTitle = new ColorSwatchButton();
        m_labelTitle = new Label();
        m_checkLiveWallpaper = new CheckBox();
        m_group.SuspendLayout();
        this.SuspendLayout();
        m_group.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        m_group.Controls.Add(this.m_colorShortcut);
        m_group.Controls.Add(this.m_colorArchive);
        m_group.Controls.Add(this.m_colorSelected);
        m_group.Controls.Add(this.m_labelShortcut);
        m_group.Controls.Add(this.m_colorFile);
        m_group.Controls.Add(this.m_colorDir);
        m_group.Controls.Add(this.m_labelDir);
        m_group.Controls.Add(this.m_colorFiletype);
        m_group.Controls.Add(this.m_colorText);
        m_group.Controls.Add(this.m_labelText);
        m_group.Controls.Add(this.m_colorInfo);
        m_group.Controls.Add(this.m_buttonLiveCropArea);
        m_group.Controls.Add(this.m_imageArea);
        m_group.Controls.Add(this.m_labelCroppedImage);
        m_group.Controls.Add(this.m_comboViewMode);
        m_group.Controls.Add(this.m_labelViewMode);
        m_group.Controls.Add(this.m_colorTitle);
        m_group.Controls.Add(this.m_labelTitle);
        m_group.Location = new Point(1, 1);
        m_group.Name = StringResolver.Lookup(-97440805);
        m_group.Size = new Size(375, 265);
        m_group.TabIndex = 1;
        m_group.TabStop = false;
        // m_colorShortcut
        this.m_colorShortcut.SetBorderStyle(Border3DStyle.Flat);
        this.m_colorShortcut.Location = new Point(182, 137);
        this.m_colorShortcut.Name = StringResolver.Lookup(-97440825);
        this.m_colorShortcut.SelectedColor(Color.DimGray);
        this.m_colorShortcut.Size = new Size(45, 22);
        this.m_colorShortcut.TabIndex = 14;
        // m_colorArchive
        this.m_colorArchive.SetBorderStyle(Border3DStyle.Flat);
        this.m_colorArchive.Location = new Point(131, 137);
        this.m_colorArchive.Name = StringResolver.Lookup(-97440777);
        this.m_colorArchive.SelectedColor(Color.DimGray);
        this.m_colorArchive.Size = new Size(45, 22);
        this.m_colorArchive.TabIndex = 13;
        // m_colorSelected
        this.m_colorSelected.SetBorderStyle(Border3DStyle.Flat);
        this.m_colorSelected.Location = new Point(80, 137);
        this.m_colorSelected.Name = StringResolver.Lookup(-97440793);
        this.m_colorSelected.SelectedColor(Color.Black);
        this.m_colorSelected.Size = new Size(45, 22);
        this.m_colorSelected.TabIndex = 12;
        // m_labelShortcut
        this.m_labelShortcut.AutoSize = true;
        this.m_labelShortcut.Location = new Point(10, 141);
        this.m_labelShortcut.Name = StringResolver.Lookup(-97441257);
        this.m_labelShortcut.Size = new Size(37, 13);
        this.m_labelShortcut.TabIndex = 11;
        this.m_labelShortcut.Text = StringResolver.Lookup(-97441278);
        // m_colorFile
        this.m_colorFile.SetBorderStyle(Border3DStyle.Flat);
        this.m_colorFile.Location = new Point(131, 109);
        this.m_colorFile.Name = StringResolver.Lookup(-97441226);
        this.m_colorFile.SelectedColor(Color.DimGray);
        this.m_colorFile.Size = new Size(45, 22);
        this.m_colorFile.TabIndex = 10;
        // m_colorDir
        this.m_colorDir.SetBorderStyle(Border3DStyle.Flat);
        this.m_colorDir.Location = new Point(80, 109);
        this.m_colorDir.Name = StringResolver.Lookup(-97441246);
        this.m_colorDir.SelectedColor(Color.Black);
        this.m_colorDir.Size = new Size(45, 22);
        this.m_colorDir.TabIndex = 9;
        // m_labelDir
        this.m_labelDir.AutoSize = true;
        this.m_labelDir.Location = new Point(10, 113);
        this.m_labelDir.Name = StringResolver.Lookup(-97441202);
        this.m_labelDir.Size = new Size(49, 13);
        this.m_labelDir.TabIndex = 8;
        this.m_labelDir.Text = StringResolver.Lookup(-97441163);
        // m_colorFiletype
        this.m_colorFiletype.SetBorderStyle(Border3DStyle.Flat);
        this.m_colorFiletype.Location = new Point(131, 81);
        this.m_colorFiletype.Name = StringResolver.Lookup(-97441177);
        this.m_colorFiletype.SelectedColor(Color.DimGray);
        this.m_colorFiletype.Size = new Size(45, 22);
        this.m_colorFiletype.TabIndex = 7;
        // m_colorText
        this.m_colorText.SetBorderStyle(Border3DStyle.Flat);
        this.m_colorText.Location = new Point(80, 81);
        this.m_colorText.Name = StringResolver.Lookup(-97441130);
        this.m_colorText.SelectedColor(Color.Black);
        this.m_colorText.Size = new Size(45, 22);
        this.m_colorText.TabIndex = 6;
        // m_labelText
        this.m_labelText.AutoSize = true;
        this.m_labelText.Location = new Point(10, 85);
        this.m_labelText.Name = StringResolver.Lookup(-97441147);
        this.m_labelText.Size = new Size(47, 13);
        this.m_labelText.TabIndex = 5;
        this.m_labelText.Text = StringResolver.Lookup(-97441105);
        // m_colorInfo
        this.m_colorInfo.SetBorderStyle(Border3DStyle.Flat);
        this.m_colorInfo.Location = new Point(131, 53);
        this.m_colorInfo.Name = StringResolver.Lookup(-97441119);
        this.m_colorInfo.SelectedColor(Color.DimGray);
        this.m_colorInfo.Size = new Size(45, 22);
        this.m_colorInfo.TabIndex = 4;
        // m_buttonLiveCropArea
        this.m_buttonLiveCropArea.Location = new Point(248, 210);
        this.m_buttonLiveCropArea.Name = StringResolver.Lookup(-97441073);
        this.m_buttonLiveCropArea.Size = new Size(32, 22);
        this.m_buttonLiveCropArea.TabIndex = 17;
        this.m_buttonLiveCropArea.Text = StringResolver.Lookup(-97441030);
        this.m_buttonLiveCropArea.UseVisualStyleBackColor = true;
        // m_imageArea
        this.m_imageArea.SetBorderStyle(Border3DStyle.Flat);
        this.m_imageArea.SetLocked(false);
        this.m_imageArea.Location = new Point(80, 164);
        this.m_imageArea.Margin = new Padding(2);
        this.m_imageArea.Name = StringResolver.Lookup(-97441039);
        this.m_imageArea.SetShowImage(false);
        this.m_imageArea.SetImageRectangle(((RectangleF)(resources.GetObject(StringResolver.Lookup(-97442531)))));
        this.m_imageArea.SetMinimumCrop(((RectangleF)(resources.GetObject(StringResolver.Lookup(-97442559)))));
        this.m_imageArea.SetCropRectangle(((RectangleF)(resources.GetObject(StringResolver.Lookup(-97442523)))));
        this.m_imageArea.SetKeepRatio(false);
        this.m_imageArea.Size = new Size(163, 68);
        this.m_imageArea.SetFrameColor(SystemColors.ControlDark);
        this.m_imageArea.TabIndex = 16;
        // m_labelCroppedImage
        this.m_labelCroppedImage.AutoSize = true;
        this.m_labelCroppedImage.Location = new Point(10, 170);
        this.m_labelCroppedImage.Name = StringResolver.Lookup(-97442489);
        this.m_labelCroppedImage.Size = new Size(44, 13);
        this.m_labelCroppedImage.TabIndex = 15;
        this.m_labelCroppedImage.Text = StringResolver.Lookup(-97436164);
        // m_comboViewMode
        this.m_comboViewMode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.m_comboViewMode.DropDownStyle = ComboBoxStyle.DropDownList;
        this.m_comboViewMode.FormattingEnabled = true;
        this.m_comboViewMode.Location = new Point(80, 26);
        this.m_comboViewMode.Name = StringResolver.Lookup(-97442445);
        this.m_comboViewMode.Size = new Size(282, 21);
        this.m_comboViewMode.TabIndex = 1;
        // m_labelViewMode
        this.m_labelViewMode.AutoSize = true;
        this.m_labelViewMode.Location = new Point(10, 30);
        this.m_labelViewMode.Name = StringResolver.Lookup(-97442464);
        this.m_labelViewMode.Size = new Size(28, 13);
        this.m_labelViewMode.TabIndex = 0;
        this.m_labelViewMode.Text = StringResolver.Lookup(-97442416);
        // m_colorTitle
        this.m_colorTitle.SetBorderStyle(Border3DStyle.Flat);
        this.m_colorTitle.Location = new Point(80, 53);
        this.m_colorTitle.Name = StringResolver.Lookup(-97442427);
        this.m_colorTitle.SelectedColor(Color.Black);
        this.m_colorTitle.Size = new Size(45, 22);
        this.m_colorTitle.TabIndex = 3;
        // m_labelTitle
        this.m_labelTitle.AutoSize = true;
        this.m_labelTitle.Location = new Point(10, 57);
        this.m_labelTitle.Name = StringResolver.Lookup(-97442381);
        this.m_labelTitle.Size = new Size(30, 13);
        this.m_labelTitle.TabIndex = 2;
        this.m_labelTitle.Text = StringResolver.Lookup(-97442340);
        // m_checkLiveWallpaper
        this.m_checkLiveWallpaper.AutoSize = true;
        this.m_checkLiveWallpaper.Location = new Point(14, 0);
        this.m_checkLiveWallpaper.Name = StringResolver.Lookup(-97442351);
        this.m_checkLiveWallpaper.Size = new Size(180, 17);
        this.m_checkLiveWallpaper.TabIndex = 0;
        this.m_checkLiveWallpaper.Text = StringResolver.Lookup(-97442308);
        this.m_checkLiveWallpaper.UseVisualStyleBackColor = true;
        // BorderSettingsPanel
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.m_checkLiveWallpaper);
        this.Controls.Add(this.m_group);
        this.Name = StringResolver.Lookup(-97442794);
        this.Size = new Size(376, 266);
        m_group.ResumeLayout(false);
        m_group.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    public override void LoadValues()
    {
        // m_updating blocks re-entry: setting control values here raises change events that would
        // otherwise write the same values back into the model and mark the page changed.
        if (m_updating)
         {
            return;
        }
        m_updating = true;
        m_checkLiveWallpaper.Checked = m_ui.IsBorderEnabled();
        m_group.Enabled = m_ui.IsBorderEnabled();
        m_colorTitle.SelectedColor(m_disp.HeaderColors.GetColor(0));
        m_colorInfo.SelectedColor(m_disp.HeaderColors.GetColor(1));
        m_colorText.SelectedColor(m_disp.FileNameColors.GetColor(0));
        m_colorFiletype.SelectedColor(m_disp.FileNameColors.GetColor(1));
        m_colorDir.SelectedColor(m_disp.FolderColors.GetColor(0));
        m_colorFile.SelectedColor(m_disp.FolderColors.GetColor(1));
        m_colorSelected.SelectedColor(m_disp.PathColors.GetColor(0));
        m_colorArchive.SelectedColor(m_disp.PathColors.GetColor(1));
        m_colorShortcut.SelectedColor(m_disp.PathColors.GetColor(2));
        // Cleared after the controls are filled so loading itself never counts as a user edit.
        SetChanged(false);
        // FillViewModes runs after the guard is set, so selecting the stored mode does not write
        // it back.
        FillViewModes();
        UpdatePreview();
        m_updating = false;
    }

    public void ApplyTexts()
    {
        // Each text takes a localized entry with the built-in string as fallback.
        m_checkLiveWallpaper.Text = Localization.TextResources.Text2(StringResolver.Lookup(-97442756), StringResolver.Lookup(-97442308));
        m_labelViewMode.Text = Localization.TextResources.Text2(StringResolver.Lookup(-97442733), StringResolver.Lookup(-97442416));
        m_labelTitle.Text = Localization.TextResources.Text2(StringResolver.Lookup(-97442709), StringResolver.Lookup(-97442340));
        m_labelText.Text = Localization.TextResources.Text2(StringResolver.Lookup(-97442627), StringResolver.Lookup(-97441105));
        m_labelDir.Text = Localization.TextResources.Text2(StringResolver.Lookup(-97442608), StringResolver.Lookup(-97441163));
        m_labelShortcut.Text = Localization.TextResources.Text2(StringResolver.Lookup(-97442592), StringResolver.Lookup(-97441278));
        m_labelCroppedImage.Text = Localization.TextResources.Text2(StringResolver.Lookup(-97441996), StringResolver.Lookup(-97436164));
    }

    private void OnEnabledChanged(object sender, EventArgs e)
    {
        if (m_updating)
         {
            return;
        }
        m_updating = true;
        m_ui.SetBorderEnabled(m_checkLiveWallpaper.Checked);
        this.MarkChanged();
        // The group follows the check box so colours and crop are editable only while the feature
        // is on.
        m_group.Enabled = m_checkLiveWallpaper.Checked;
        m_updating = false;
    }
    
    private void OnViewModeChanged(object sender, EventArgs e)
    {
        if (m_updating)
         {
            return;
        }
        m_updating = true;
        string viewMode = m_comboViewMode.Text;
        // Only a real change marks the page dirty, so reselecting the same mode does nothing.
        if (viewMode != m_disp.ViewMode)
         {
            m_disp.ViewMode = viewMode;
            this.MarkChanged();
        }
        m_updating = false;
    }
    
    private void OnColorChanged(object sender, EventArgs e)
    {
        if (m_updating)
         {
            return;
        }
        m_updating = true;
        try
         {
            // A sender that is not a ColorSwatchButton throws and is swallowed; the catch also
            // makes sure m_updating is reset.
            ColorSwatchButton button = (ColorSwatchButton)sender;
            // Each swatch maps to a fixed palette and slot; these must stay in step with the reads
            // in LoadValues.
            if (object.ReferenceEquals(button, m_colorTitle))
             {
                m_disp.HeaderColors.SetColor(0, button.SelectedColor());
            }
            else if (object.ReferenceEquals(button, m_colorInfo))
             {
                m_disp.HeaderColors.SetColor(1, button.SelectedColor());
            }
            else if (object.ReferenceEquals(button, m_colorText))
             {
                m_disp.FileNameColors.SetColor(0, button.SelectedColor());
            }
            else if (object.ReferenceEquals(button, m_colorFiletype))
             {
                m_disp.FileNameColors.SetColor(1, button.SelectedColor());
            }
            else if (object.ReferenceEquals(button, m_colorDir))
             {
                m_disp.FolderColors.SetColor(0, button.SelectedColor());
            }
            else if (object.ReferenceEquals(button, m_colorFile))
             {
                m_disp.FolderColors.SetColor(1, button.SelectedColor());
            }
            else if (object.ReferenceEquals(button, m_colorSelected))
             {
                m_disp.PathColors.SetColor(0, button.SelectedColor());
            }
            else if (object.ReferenceEquals(button, m_colorArchive))
             {
                m_disp.PathColors.SetColor(1, button.SelectedColor());
            }
            else if (object.ReferenceEquals(button, m_colorShortcut))
             {
                m_disp.PathColors.SetColor(2, button.SelectedColor());
            }
            this.MarkChanged();
        }
        catch
         {
        }
        m_updating = false;
    }
    
    private void OnCropChanged(object sender, EventArgs e)
    {
        if (m_updating)
         {
            return;
        }
        m_updating = true;
        // Crop values are stored as edges, while the editor works as a rectangle of position plus
        // size.
        m_disp.CropLeft = m_imageArea.GetCropRectangle().Left;
        m_disp.CropTop = m_imageArea.GetCropRectangle().Top;
        m_disp.CropRight = m_imageArea.GetCropRectangle().Right;
        m_disp.CropBottom = m_imageArea.GetCropRectangle().Bottom;
        this.MarkChanged();
        m_updating = false;
    }
    
    private void OnImageAreaMouseClick(object sender, MouseEventArgs e)
    {
        // A click on the preview opens the same dialog as the button.
        OnCropButtonClick(this, null);
    }
    
    private void OnCropButtonClick(object sender, EventArgs e)
    {
        RectangleDialog dialog = new RectangleDialog();
        dialog.SetRectangle(m_imageArea.GetCropRectangle());
        if (dialog.ShowDialog() != DialogResult.OK)
         {
            return;
        }
        m_imageArea.SetCropRectangle(dialog.GetRectangle());
        // Setting the rectangle in code raises no event that stores it, so the model is updated
        // explicitly here.
        OnCropChanged(this, null);
    }

    private void FillViewModes()
    {
        m_comboViewMode.BeginUpdate();
        m_comboViewMode.DropDownStyle = ComboBoxStyle.DropDownList;
        m_comboViewMode.Items.Clear();
        m_comboViewMode.Items.Add(StringResolver.Lookup(-97436196));
        m_comboViewMode.Items.Add(StringResolver.Lookup(-97441976));
        m_comboViewMode.Items.Add(StringResolver.Lookup(-97441932));
        m_comboViewMode.Items.Add(StringResolver.Lookup(-97441950));
        m_comboViewMode.Items.Add(StringResolver.Lookup(-97440523));
        m_comboViewMode.Items.Add(StringResolver.Lookup(-97437779));
        m_comboViewMode.Items.Add(StringResolver.Lookup(-97441907));
        // The stored mode is matched case-insensitively; an unknown or empty mode falls back to
        // the first item.
        foreach (string item in m_comboViewMode.Items)
         {
            if (string.Compare(item, m_disp.ViewMode, true) == 0)
             {
                m_comboViewMode.SelectedItem = item;
                break;
            }
        }
        if (m_comboViewMode.SelectedItem == null)
         {
            m_comboViewMode.SelectedIndex = 0;
        }
        m_comboViewMode.EndUpdate();
    }

    private void UpdatePreview()
    {
        Rectangle screen = Screen.PrimaryScreen.Bounds;
        // The minimum crop is 32 pixels in fractions of the screen, e.g. 32/1920 by 32/1080 on a
        // 1920x1080 display.
        m_imageArea.SetMinimumCrop(new RectangleF(0, 0, 32.0f / screen.Width, 32.0f / screen.Height));
        // The crop works in normalised 0..1 coordinates of the primary screen.
        m_imageArea.SetImageRectangle(new RectangleF(0, 0, 1.0f, 1.0f));
        m_imageArea.SetCropRectangle(new RectangleF((float)m_disp.CropLeft, (float)m_disp.CropTop, (float)(m_disp.CropRight - m_disp.CropLeft), (float)(m_disp.CropBottom - m_disp.CropTop)));
        m_imageArea.SetShowImage(true);
        m_imageArea.SetKeepRatio(false);
        this.SuspendLayout();
        // The gap is measured before resizing so the button keeps the same distance from the
        // preview.
        int gap = m_buttonLiveCropArea.Left - m_imageArea.Right;
        // The preview width follows the screen aspect: height 68 on 16:9 gives 68*1920/1080 = 120.
        m_imageArea.Width = m_imageArea.Height * screen.Width / screen.Height;
        m_buttonLiveCropArea.Left = m_imageArea.Right + gap;
        this.ResumeLayout();
    }
}
