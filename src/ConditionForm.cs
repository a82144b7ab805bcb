/*
 * Builds a new Condition from the dialog's text, radio buttons and amount, then adds it to the
 * given actor's condition list when OK is clicked. Afterward the form refreshes the caller's
 * binding source so bound views show the change. It does not write to the database.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SET
{
    public class ConditionForm : Form
    {
        /// <summary>
        /// Receives the condition on OK; the caller owns it.
        /// </summary>
        private Actor m_Actor;
        /// <summary>
        /// Refreshed after the add so controls bound to it show the new entry.
        /// </summary>
        private BindingSource m_BindingSource;

        public ConditionForm(Actor actor, BindingSource bindingSource)
        {
            InitializeComponent();
            m_Actor = actor;
            m_BindingSource = bindingSource;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            Condition c = new Condition();
            c.Text = TextTextBox.Text;
            // Each group's radio buttons are exclusive. "Until deleted" and "None" have no flag of
            // their own, so choosing them leaves the matching flags false.
            c.SaveEnds = SaveEndsRadioButton.Checked;
            c.UntilStartOfNextTurn = UntilStartOfNextTurnRadioButton.Checked;
            c.UntilEndOfNextTurn = UntilEndOfNextTurnRadioButton.Checked;
            c.OngoingDamage = OngoingDamageRadioButton.Checked;
            c.Regeneration = RegenerationRadioButton.Checked;
            // Copied even when "None" is chosen.
            c.Amount = AmountNumericUpDown.Value;
            m_Actor.Conditions.Add(c);
            // False means only the values changed, not the list's schema.
            m_BindingSource.ResetBindings(false);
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

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.TextTextBox = new System.Windows.Forms.TextBox();
            this.EndsGroupBox = new System.Windows.Forms.GroupBox();
            this.UntilDeletedRadioButton = new System.Windows.Forms.RadioButton();
            this.SaveEndsRadioButton = new System.Windows.Forms.RadioButton();
            this.UntilStartOfNextTurnRadioButton = new System.Windows.Forms.RadioButton();
            this.UntilEndOfNextTurnRadioButton = new System.Windows.Forms.RadioButton();
            this.EffectGroupBox = new System.Windows.Forms.GroupBox();
            this.NoEffectRadioButton = new System.Windows.Forms.RadioButton();
            this.OngoingDamageRadioButton = new System.Windows.Forms.RadioButton();
            this.RegenerationRadioButton = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.AmountNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelFormButton = new System.Windows.Forms.Button();
            this.EndsGroupBox.SuspendLayout();
            this.EffectGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AmountNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Condition:";
            // 
            // TextTextBox
            // 
            this.TextTextBox.Location = new System.Drawing.Point(80, 12);
            this.TextTextBox.Name = "TextTextBox";
            this.TextTextBox.Size = new System.Drawing.Size(220, 20);
            // 
            // EndsGroupBox
            // 
            this.EndsGroupBox.Controls.Add(this.UntilDeletedRadioButton);
            this.EndsGroupBox.Controls.Add(this.SaveEndsRadioButton);
            this.EndsGroupBox.Controls.Add(this.UntilStartOfNextTurnRadioButton);
            this.EndsGroupBox.Controls.Add(this.UntilEndOfNextTurnRadioButton);
            this.EndsGroupBox.Location = new System.Drawing.Point(12, 40);
            this.EndsGroupBox.Name = "EndsGroupBox";
            this.EndsGroupBox.Size = new System.Drawing.Size(288, 115);
            this.EndsGroupBox.TabStop = false;
            this.EndsGroupBox.Text = "Ends";
            // 
            // UntilDeletedRadioButton
            // 
            this.UntilDeletedRadioButton.AutoSize = true;
            this.UntilDeletedRadioButton.Checked = true;
            this.UntilDeletedRadioButton.Location = new System.Drawing.Point(10, 19);
            this.UntilDeletedRadioButton.Name = "UntilDeletedRadioButton";
            this.UntilDeletedRadioButton.TabStop = true;
            this.UntilDeletedRadioButton.Text = "Until deleted";
            this.UntilDeletedRadioButton.UseVisualStyleBackColor = true;
            // 
            // SaveEndsRadioButton
            // 
            this.SaveEndsRadioButton.AutoSize = true;
            this.SaveEndsRadioButton.Location = new System.Drawing.Point(10, 42);
            this.SaveEndsRadioButton.Name = "SaveEndsRadioButton";
            this.SaveEndsRadioButton.Text = "Save ends";
            this.SaveEndsRadioButton.UseVisualStyleBackColor = true;
            // 
            // UntilStartOfNextTurnRadioButton
            // 
            this.UntilStartOfNextTurnRadioButton.AutoSize = true;
            this.UntilStartOfNextTurnRadioButton.Location = new System.Drawing.Point(10, 65);
            this.UntilStartOfNextTurnRadioButton.Name = "UntilStartOfNextTurnRadioButton";
            this.UntilStartOfNextTurnRadioButton.Text = "Until the start of the next turn";
            this.UntilStartOfNextTurnRadioButton.UseVisualStyleBackColor = true;
            // 
            // UntilEndOfNextTurnRadioButton
            // 
            this.UntilEndOfNextTurnRadioButton.AutoSize = true;
            this.UntilEndOfNextTurnRadioButton.Location = new System.Drawing.Point(10, 88);
            this.UntilEndOfNextTurnRadioButton.Name = "UntilEndOfNextTurnRadioButton";
            this.UntilEndOfNextTurnRadioButton.Text = "Until the end of the next turn";
            this.UntilEndOfNextTurnRadioButton.UseVisualStyleBackColor = true;
            // 
            // EffectGroupBox
            // 
            this.EffectGroupBox.Controls.Add(this.NoEffectRadioButton);
            this.EffectGroupBox.Controls.Add(this.OngoingDamageRadioButton);
            this.EffectGroupBox.Controls.Add(this.RegenerationRadioButton);
            this.EffectGroupBox.Controls.Add(this.label2);
            this.EffectGroupBox.Controls.Add(this.AmountNumericUpDown);
            this.EffectGroupBox.Location = new System.Drawing.Point(12, 163);
            this.EffectGroupBox.Name = "EffectGroupBox";
            this.EffectGroupBox.Size = new System.Drawing.Size(288, 92);
            this.EffectGroupBox.TabStop = false;
            this.EffectGroupBox.Text = "Each turn";
            // 
            // NoEffectRadioButton
            // 
            this.NoEffectRadioButton.AutoSize = true;
            this.NoEffectRadioButton.Checked = true;
            this.NoEffectRadioButton.Location = new System.Drawing.Point(10, 19);
            this.NoEffectRadioButton.Name = "NoEffectRadioButton";
            this.NoEffectRadioButton.TabStop = true;
            this.NoEffectRadioButton.Text = "None";
            this.NoEffectRadioButton.UseVisualStyleBackColor = true;
            // 
            // OngoingDamageRadioButton
            // 
            this.OngoingDamageRadioButton.AutoSize = true;
            this.OngoingDamageRadioButton.Location = new System.Drawing.Point(10, 42);
            this.OngoingDamageRadioButton.Name = "OngoingDamageRadioButton";
            this.OngoingDamageRadioButton.Text = "Ongoing damage";
            this.OngoingDamageRadioButton.UseVisualStyleBackColor = true;
            // 
            // RegenerationRadioButton
            // 
            this.RegenerationRadioButton.AutoSize = true;
            this.RegenerationRadioButton.Location = new System.Drawing.Point(10, 65);
            this.RegenerationRadioButton.Name = "RegenerationRadioButton";
            this.RegenerationRadioButton.Text = "Regeneration";
            this.RegenerationRadioButton.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(150, 44);
            this.label2.Name = "label2";
            this.label2.Text = "Amount:";
            // 
            // AmountNumericUpDown
            // 
            this.AmountNumericUpDown.Location = new System.Drawing.Point(205, 42);
            this.AmountNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.AmountNumericUpDown.Name = "AmountNumericUpDown";
            this.AmountNumericUpDown.Size = new System.Drawing.Size(60, 20);
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(144, 265);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CancelFormButton
            // 
            this.CancelFormButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelFormButton.Location = new System.Drawing.Point(225, 265);
            this.CancelFormButton.Name = "CancelFormButton";
            this.CancelFormButton.Size = new System.Drawing.Size(75, 23);
            this.CancelFormButton.Text = "Cancel";
            this.CancelFormButton.UseVisualStyleBackColor = true;
            // 
            // ConditionForm
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelFormButton;
            this.ClientSize = new System.Drawing.Size(312, 300);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TextTextBox);
            this.Controls.Add(this.EndsGroupBox);
            this.Controls.Add(this.EffectGroupBox);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CancelFormButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConditionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Condition";
            this.EndsGroupBox.ResumeLayout(false);
            this.EndsGroupBox.PerformLayout();
            this.EffectGroupBox.ResumeLayout(false);
            this.EffectGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AmountNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TextTextBox;
        private System.Windows.Forms.GroupBox EndsGroupBox;
        private System.Windows.Forms.RadioButton UntilDeletedRadioButton;
        private System.Windows.Forms.RadioButton SaveEndsRadioButton;
        private System.Windows.Forms.RadioButton UntilStartOfNextTurnRadioButton;
        private System.Windows.Forms.RadioButton UntilEndOfNextTurnRadioButton;
        private System.Windows.Forms.GroupBox EffectGroupBox;
        private System.Windows.Forms.RadioButton NoEffectRadioButton;
        private System.Windows.Forms.RadioButton OngoingDamageRadioButton;
        private System.Windows.Forms.RadioButton RegenerationRadioButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown AmountNumericUpDown;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelFormButton;
    }
}
