/*
 * Edits one Character in a fixed dialog. The constructor copies the character's stats, notes and
 * skills into the controls, or leaves the defaults when it is given null. The OK click handler
 * writes the controls back into the character, creating one if none was given. It then rebuilds
 * the skill list from the grid and deletes dropped skills from Program.DB before storing the
 * character. Cancel has no handler, so nothing is written or stored. CellValidating blocks
 * non-numeric skill values while the user edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace SET
{
    public class CharacterForm : Form
    {
        /// <summary>
        /// Null until OK is clicked when the form was opened for a new character; the OK handler
        /// then creates the Character.
        /// </summary>
        private Character m_Character;

        public CharacterForm(Character character)
        {
            InitializeComponent();
            m_Character = character;
            if (character != null)
            {
                NameTextBox.Text = character.Name;
                CategoryTextBox.Text = character.Category;
                // Setting Value outside a NumericUpDown's Minimum..Maximum throws, so stored stats
                // must fit the ranges set in InitializeComponent.
                AcNumericUpDown.Value = character.AC;
                FortNumericUpDown.Value = character.Fort;
                RefNumericUpDown.Value = character.Ref;
                WillNumericUpDown.Value = character.Will;
                HpNumericUpDown.Value = character.HP;
                InitiativeNumericUpDown.Value = character.BaseInitiative;
                TextTextBox.Text = character.Text;
                foreach (Skill skill in character.Skills)
                {
                    // Add returns the new row's index. The original Skill is kept in Tag so that
                    // OK updates that same object instead of making a second one.
                    SkillDataGridView.Rows[SkillDataGridView.Rows.Add(skill.Name, skill.Value)].Tag = skill;
                }
            }
        }

        /// <summary>
        /// Runs before the button's DialogResult closes the form.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            if (m_Character == null) m_Character = new Character();
            m_Character.Name = NameTextBox.Text;
            m_Character.Category = CategoryTextBox.Text;
            m_Character.AC = AcNumericUpDown.Value;
            m_Character.Fort = FortNumericUpDown.Value;
            m_Character.Ref = RefNumericUpDown.Value;
            m_Character.Will = WillNumericUpDown.Value;
            m_Character.HP = HpNumericUpDown.Value;
            m_Character.BaseInitiative = InitiativeNumericUpDown.Value;
            m_Character.Text = TextTextBox.Text;

            // Commits a cell still being edited, so the loop below reads its typed value.
            SkillDataGridView.EndEdit();
            List<Skill> skills = new List<Skill>();
            foreach (DataGridViewRow row in SkillDataGridView.Rows)
            {
                // Skips the grid's blank entry row for adding skills.
                if (!row.IsNewRow)
                {
                    Skill skill = row.Tag as Skill ?? new Skill();
                    decimal value;
                    // Empty or unparsable text leaves value at 0, so a blank Value cell is saved
                    // as 0.
                    decimal.TryParse(Convert.ToString(row.Cells[1].Value), out value);
                    skill.Name = (string)row.Cells[0].Value;
                    skill.Value = value;
                    skills.Add(skill);
                }
            }
            // Must run before the list is replaced on the next line. Skills in the old list that
            // are not in the rebuilt one are deleted from the database, as storing the character
            // would not remove them.
            foreach (Skill skill in m_Character.Skills.Except(skills))
            {
                Program.DB.Delete(skill);
            }
            m_Character.Skills = skills;
            Program.DB.Store(m_Character);
        }

        /// <summary>
        /// Applies only to the Value column (index 1). Empty text is accepted and later saved as 0,
        /// while text such as "abc" shows an error. Setting Cancel keeps the cell in edit mode.
        /// </summary>
        private void SkillDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            decimal value;
            string text = Convert.ToString(e.FormattedValue);
            if (e.ColumnIndex == 1 && text != "" && !decimal.TryParse(text, out value))
            {
                MessageBox.Show("Invalid input.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// HP allows 0 to 9999 and Initiative allows -99 to 99. The other stat boxes keep the
        /// NumericUpDown default range of 0 to 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.CategoryTextBox = new System.Windows.Forms.TextBox();
            this.AcNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.FortNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.RefNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.WillNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.HpNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.InitiativeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.TextTextBox = new System.Windows.Forms.TextBox();
            this.SkillDataGridView = new System.Windows.Forms.DataGridView();
            this.SkillNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SkillValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelFormButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.AcNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FortNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RefNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WillNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HpNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InitiativeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SkillDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // NameTextBox
            // 
            this.NameTextBox.Location = new System.Drawing.Point(90, 12);
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.Size = new System.Drawing.Size(290, 20);
            // 
            // CategoryTextBox
            // 
            this.CategoryTextBox.Location = new System.Drawing.Point(90, 38);
            this.CategoryTextBox.Name = "CategoryTextBox";
            this.CategoryTextBox.Size = new System.Drawing.Size(290, 20);
            // 
            // AcNumericUpDown
            // 
            this.AcNumericUpDown.Location = new System.Drawing.Point(90, 65);
            this.AcNumericUpDown.Name = "AcNumericUpDown";
            this.AcNumericUpDown.Size = new System.Drawing.Size(60, 20);
            // 
            // FortNumericUpDown
            // 
            this.FortNumericUpDown.Location = new System.Drawing.Point(250, 65);
            this.FortNumericUpDown.Name = "FortNumericUpDown";
            this.FortNumericUpDown.Size = new System.Drawing.Size(60, 20);
            // 
            // RefNumericUpDown
            // 
            this.RefNumericUpDown.Location = new System.Drawing.Point(90, 91);
            this.RefNumericUpDown.Name = "RefNumericUpDown";
            this.RefNumericUpDown.Size = new System.Drawing.Size(60, 20);
            // 
            // WillNumericUpDown
            // 
            this.WillNumericUpDown.Location = new System.Drawing.Point(250, 91);
            this.WillNumericUpDown.Name = "WillNumericUpDown";
            this.WillNumericUpDown.Size = new System.Drawing.Size(60, 20);
            // 
            // HpNumericUpDown
            // 
            this.HpNumericUpDown.Location = new System.Drawing.Point(90, 117);
            this.HpNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.HpNumericUpDown.Name = "HpNumericUpDown";
            this.HpNumericUpDown.Size = new System.Drawing.Size(60, 20);
            // 
            // InitiativeNumericUpDown
            // 
            this.InitiativeNumericUpDown.Location = new System.Drawing.Point(250, 117);
            this.InitiativeNumericUpDown.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.InitiativeNumericUpDown.Minimum = new decimal(new int[] {
            99,
            0,
            0,
            -2147483648});
            this.InitiativeNumericUpDown.Name = "InitiativeNumericUpDown";
            this.InitiativeNumericUpDown.Size = new System.Drawing.Size(60, 20);
            // 
            // TextTextBox
            // 
            this.TextTextBox.AcceptsReturn = true;
            this.TextTextBox.Location = new System.Drawing.Point(90, 143);
            this.TextTextBox.Multiline = true;
            this.TextTextBox.Name = "TextTextBox";
            this.TextTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TextTextBox.Size = new System.Drawing.Size(290, 60);
            // 
            // SkillDataGridView
            // 
            this.SkillDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SkillDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SkillNameColumn,
            this.SkillValueColumn});
            this.SkillDataGridView.Location = new System.Drawing.Point(90, 211);
            this.SkillDataGridView.Name = "SkillDataGridView";
            this.SkillDataGridView.Size = new System.Drawing.Size(290, 150);
            this.SkillDataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.SkillDataGridView_CellValidating);
            // 
            // SkillNameColumn
            // 
            this.SkillNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SkillNameColumn.HeaderText = "Skill";
            this.SkillNameColumn.Name = "SkillNameColumn";
            // 
            // SkillValueColumn
            // 
            this.SkillValueColumn.HeaderText = "Value";
            this.SkillValueColumn.Name = "SkillValueColumn";
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(224, 372);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CancelFormButton
            // 
            this.CancelFormButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelFormButton.Location = new System.Drawing.Point(305, 372);
            this.CancelFormButton.Name = "CancelFormButton";
            this.CancelFormButton.Size = new System.Drawing.Size(75, 23);
            this.CancelFormButton.Text = "Cancel";
            this.CancelFormButton.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Text = "Category:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Text = "AC:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(170, 67);
            this.label4.Name = "label4";
            this.label4.Text = "Fort:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 93);
            this.label5.Name = "label5";
            this.label5.Text = "Ref:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(170, 93);
            this.label6.Name = "label6";
            this.label6.Text = "Will:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 119);
            this.label7.Name = "label7";
            this.label7.Text = "HP:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(170, 119);
            this.label8.Name = "label8";
            this.label8.Text = "Initiative:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 145);
            this.label9.Name = "label9";
            this.label9.Text = "Notes:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 211);
            this.label10.Name = "label10";
            this.label10.Text = "Skills:";
            // 
            // CharacterForm
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelFormButton;
            this.ClientSize = new System.Drawing.Size(392, 407);
            this.Controls.Add(this.NameTextBox);
            this.Controls.Add(this.CategoryTextBox);
            this.Controls.Add(this.AcNumericUpDown);
            this.Controls.Add(this.FortNumericUpDown);
            this.Controls.Add(this.RefNumericUpDown);
            this.Controls.Add(this.WillNumericUpDown);
            this.Controls.Add(this.HpNumericUpDown);
            this.Controls.Add(this.InitiativeNumericUpDown);
            this.Controls.Add(this.TextTextBox);
            this.Controls.Add(this.SkillDataGridView);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CancelFormButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CharacterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Character";
            ((System.ComponentModel.ISupportInitialize)(this.AcNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FortNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RefNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WillNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HpNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InitiativeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SkillDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox NameTextBox;
        private System.Windows.Forms.TextBox CategoryTextBox;
        private System.Windows.Forms.NumericUpDown AcNumericUpDown;
        private System.Windows.Forms.NumericUpDown FortNumericUpDown;
        private System.Windows.Forms.NumericUpDown RefNumericUpDown;
        private System.Windows.Forms.NumericUpDown WillNumericUpDown;
        private System.Windows.Forms.NumericUpDown HpNumericUpDown;
        private System.Windows.Forms.NumericUpDown InitiativeNumericUpDown;
        private System.Windows.Forms.TextBox TextTextBox;
        private System.Windows.Forms.DataGridView SkillDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn SkillNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SkillValueColumn;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelFormButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
    }
}
