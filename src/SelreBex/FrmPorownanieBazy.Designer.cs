namespace SelreBex
{
    partial class FrmPorownanieBazy
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtConnectionStringRS = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtConnectionStringRSPorownanie = new System.Windows.Forms.TextBox();
            this.btnPorownaj = new System.Windows.Forms.Button();
            this.txtWynik = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 12, 15 );
            this.label1.Name = "label1";
            this.label1.Text = "Baza RS z danymi:";
            this.txtConnectionStringRS.Location = new System.Drawing.Point( 150, 12 );
            this.txtConnectionStringRS.Name = "txtConnectionStringRS";
            this.txtConnectionStringRS.Size = new System.Drawing.Size( 569, 20 );
            this.txtConnectionStringRS.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 12, 41 );
            this.label2.Name = "label2";
            this.label2.Text = "Baza RS do porównania:";
            this.txtConnectionStringRSPorownanie.Location = new System.Drawing.Point( 150, 38 );
            this.txtConnectionStringRSPorownanie.Name = "txtConnectionStringRSPorownanie";
            this.txtConnectionStringRSPorownanie.Size = new System.Drawing.Size( 569, 20 );
            this.txtConnectionStringRSPorownanie.TabIndex = 2;
            this.btnPorownaj.Location = new System.Drawing.Point( 150, 64 );
            this.btnPorownaj.Name = "btnPorownaj";
            this.btnPorownaj.Size = new System.Drawing.Size( 140, 23 );
            this.btnPorownaj.TabIndex = 3;
            this.btnPorownaj.Text = "Porównaj";
            this.btnPorownaj.UseVisualStyleBackColor = true;
            this.btnPorownaj.Click += new System.EventHandler( this.btnPorownaj_Click );
            this.txtWynik.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
            | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.txtWynik.Location = new System.Drawing.Point( 12, 93 );
            this.txtWynik.Multiline = true;
            this.txtWynik.Name = "txtWynik";
            this.txtWynik.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtWynik.Size = new System.Drawing.Size( 707, 400 );
            this.txtWynik.TabIndex = 4;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 731, 505 );
            this.Controls.Add( this.txtWynik );
            this.Controls.Add( this.btnPorownaj );
            this.Controls.Add( this.txtConnectionStringRSPorownanie );
            this.Controls.Add( this.label2 );
            this.Controls.Add( this.txtConnectionStringRS );
            this.Controls.Add( this.label1 );
            this.Name = "FrmPorownanieBazy";
            this.Text = "Porównanie baz RS";
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtConnectionStringRS;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtConnectionStringRSPorownanie;
        private System.Windows.Forms.Button btnPorownaj;
        private System.Windows.Forms.TextBox txtWynik;
    }
}
