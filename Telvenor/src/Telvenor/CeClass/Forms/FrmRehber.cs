/*
 * A lookup picker form for Windows CE. The caller assigns a RehberClass definition through
 * RehberSınıfı, which sets the caption, fills the condition combo with the definition's column
 * names and may load the list at once. Listele adds a LIKE filter for the chosen column and typed
 * text to the definition's base constraint, fetches a DataTable from the definition and shows it
 * in the ListView. Getir_Click copies the focused row's values for columns marked Dönüş into
 * DonusDegerleri and closes the form, so the caller reads DonusDegerleri only after the form has
 * closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using Microsoft.WindowsCE.Forms;
using Telvenor.CeClass;
using Telvenor.CeOrtak;
using Telvenor.CeClass.RehberClasses;

namespace Telvenor.CeClass.Forms
{
	public class FrmRehber : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;

		

		private RehberClass fRehberSınıfı;
		/// <summary>
		/// Holds the unfiltered base constraint taken when RehberSınıfı is set. Listele writes
		/// filters into the definition's own SQLKısıt, so this copy is the only way back to the
		/// base.
		/// </summary>
		private string fIlkKısıt = "";
		private RehberClassDonus fDonusDegerleri;
		/// <summary>
		/// Replaced on every Listele call; Getir_Click reads the ListView items, not this table.
		/// </summary>
		private System.Data.DataTable RehberListesi = new System.Data.DataTable();
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox TamamButon;
		private System.Windows.Forms.PictureBox KlavyeButon;
		private System.Windows.Forms.PictureBox IptalButon;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ComboBox cbKosulAlani;
		private System.Windows.Forms.TextBox txKosulAlani;
		private System.Windows.Forms.PictureBox KosulAraPB;
		private System.Windows.Forms.ListView lvRehberAlan;
		private System.Windows.Forms.Label lbRehberKodu;
		private Microsoft.WindowsCE.Forms.InputPanel ceKeyboard;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer Editleri

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources;
			resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRehber));
			this.panel1 = new System.Windows.Forms.Panel();
			this.TamamButon = new System.Windows.Forms.PictureBox();
			this.KlavyeButon = new System.Windows.Forms.PictureBox();
			this.IptalButon = new System.Windows.Forms.PictureBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lbRehberKodu = new System.Windows.Forms.Label();
			this.cbKosulAlani = new System.Windows.Forms.ComboBox();
			this.txKosulAlani = new System.Windows.Forms.TextBox();
			this.KosulAraPB = new System.Windows.Forms.PictureBox();
			this.lvRehberAlan = new System.Windows.Forms.ListView();
			this.ceKeyboard = new Microsoft.WindowsCE.Forms.InputPanel();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.TamamButon);
			this.panel1.Controls.Add(this.KlavyeButon);
			this.panel1.Controls.Add(this.IptalButon);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 294);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 26);
			// 
			// Tamam PictureBox
			// 
			this.TamamButon.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.TamamButon.Image = ((System.Drawing.Image)(resources.GetObject("TamamButon.Image")));
			this.TamamButon.Location = new System.Drawing.Point(215, 0);
			this.TamamButon.Name = "TamamButon";
			this.TamamButon.Size = new System.Drawing.Size(24, 24);
			this.TamamButon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.TamamButon.Click += new System.EventHandler(this.Getir_Click);
			// 
			// Klavye PictureBox
			// 
			this.KlavyeButon.Image = ((System.Drawing.Image)(resources.GetObject("KlavyeButon.Image")));
			this.KlavyeButon.Location = new System.Drawing.Point(105, 0);
			this.KlavyeButon.Name = "KlavyeButon";
			this.KlavyeButon.Size = new System.Drawing.Size(24, 24);
			this.KlavyeButon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.KlavyeButon.Click += new System.EventHandler(this.KlavyeButon_Click);
			// 
			// Iptal PictureBox
			// 
			this.IptalButon.Image = ((System.Drawing.Image)(resources.GetObject("IptalButon.Image")));
			this.IptalButon.Location = new System.Drawing.Point(0, 0);
			this.IptalButon.Name = "IptalButon";
			this.IptalButon.Size = new System.Drawing.Size(24, 24);
			this.IptalButon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.IptalButon.Click += new System.EventHandler(this.IptalButon_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.lbRehberKodu);
			this.panel2.Controls.Add(this.cbKosulAlani);
			this.panel2.Controls.Add(this.txKosulAlani);
			this.panel2.Controls.Add(this.KosulAraPB);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(240, 53);
			// 
			// Rehber Baslıgı Label
			// 
			this.lbRehberKodu.BackColor = System.Drawing.Color.MintCream;
			this.lbRehberKodu.Location = new System.Drawing.Point(3, 3);
			this.lbRehberKodu.Name = "lbRehberKodu";
			this.lbRehberKodu.Size = new System.Drawing.Size(234, 20);
			this.lbRehberKodu.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// cbKosulAlani
			// 
			this.cbKosulAlani.Location = new System.Drawing.Point(3, 26);
			this.cbKosulAlani.Name = "cbKosulAlani";
			this.cbKosulAlani.Size = new System.Drawing.Size(70, 26);
			this.cbKosulAlani.TabIndex = 0;
			// 
			// txKosulAlani
			// 
			this.txKosulAlani.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.txKosulAlani.Location = new System.Drawing.Point(79, 26);
			this.txKosulAlani.Name = "txKosulAlani";
			this.txKosulAlani.Size = new System.Drawing.Size(132, 25);
			this.txKosulAlani.TabIndex = 1;
			this.txKosulAlani.GotFocus += new System.EventHandler(this.txKosulAlani_GotFocus);
			this.txKosulAlani.LostFocus += new System.EventHandler(this.txKosulAlani_LostFocus);
			// 
			// KosulAraPB
			// 
			this.KosulAraPB.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.KosulAraPB.Image = ((System.Drawing.Image)(resources.GetObject("KosulAraPB.Image")));
			this.KosulAraPB.Location = new System.Drawing.Point(217, 26);
			this.KosulAraPB.Name = "KosulAraPB";
			this.KosulAraPB.Size = new System.Drawing.Size(20, 20);
			this.KosulAraPB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.KosulAraPB.Click += new System.EventHandler(this.KosulAraPB_Click);
			// 
			// lvRehberAlan
			// 
			this.lvRehberAlan.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvRehberAlan.FullRowSelect = true;
			this.lvRehberAlan.Location = new System.Drawing.Point(0, 53);
			this.lvRehberAlan.Name = "lvRehberAlan";
			this.lvRehberAlan.Size = new System.Drawing.Size(240, 241);
			this.lvRehberAlan.TabIndex = 9;
			this.lvRehberAlan.TabStop = false;
			this.lvRehberAlan.View = System.Windows.Forms.View.Details;
			this.lvRehberAlan.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvRehberAlan_KeyPress);
			this.lvRehberAlan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvRehberAlan_KeyDown);
			// 
			// FrmRehber
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.lvRehberAlan);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Location = new System.Drawing.Point(0, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmRehber";
			this.Text = "Rehber Seçimi";
			this.TopMost = true;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FrmRehber_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties
		public Telvenor.CeClass.RehberClasses.RehberClassDonus DonusDegerleri
		{
			get
			{
				return fDonusDegerleri;    
			}
		}

		/// <summary>
		/// Setting this also sets the caption, refills the condition columns and may load the list
		/// at once, so the lookup definition must be complete before it is assigned.
		/// </summary>
		public RehberClass RehberSınıfı
		{
			get { return fRehberSınıfı; }
			set 
			{
				fRehberSınıfı = value;
				// Must be captured before any Listele runs, because Listele overwrites SQLKısıt on
				// this same object.
				fIlkKısıt = fRehberSınıfı.SQLKısıt;
				lbRehberKodu.Text = fRehberSınıfı.Caption;
				FormDizayn();
			}
		}
		#endregion

		public void FormDizayn()
		{
			this.cbKosulAlani.Items.Clear();
			// Combo entries follow RehberObject order, and Listele maps the selected text back to
			// a column by matching these names.
			for (int i=0 ; i<fRehberSınıfı.RehLen; i++)
			{
				this.cbKosulAlani.Items.Add(fRehberSınıfı.RehberObject(i).ColumnName);
			}
			if (cbKosulAlani.Items.Count > 0) cbKosulAlani.SelectedIndex = 0;
			// When AcilisdaYukleme is true, the list is filled here without waiting for a search.
			if (fRehberSınıfı.AcilisdaYukleme) Listele();
		}

		public FrmRehber()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// A default definition and an empty return container exist even if RehberSınıfı is
			// never assigned; fIlkKısıt stays "" until it is.
			fRehberSınıfı = new RehberClass();
			fDonusDegerleri = new RehberClassDonus();
		}


		private void Listele()
		{
			try
			{
				// Each catch branch also resets the cursor, so a failed load does not leave the
				// wait cursor showing.
				Cursor.Current = Cursors.WaitCursor;
				fRehberSınıfı.SQLKısıt = fIlkKısıt;
				
				// With an empty filter box the list is loaded with only the base constraint.
				if (txKosulAlani.Text != "")
				{
					string kosulKolonu = null;
					// Only a column declared in the lookup definition may go into the SQL text.
					// Combo text that matches none stops the search with a message.
					for (int k = 0; k < fRehberSınıfı.RehLen; k++)
					{
						if (fRehberSınıfı.RehberObject(k).ColumnName == cbKosulAlani.Text)
						{
							kosulKolonu = fRehberSınıfı.RehberObject(k).ColumnName;
							break;
						}
					}
					if (kosulKolonu == null)
					{
						throw new Exception("Geçersiz koşul alanı seçildi.");
					}
					// Each search starts again from the lookup's own SQLKısıt and adds its
					// condition to it with "and", so an earlier search's condition goes.
					if (fRehberSınıfı.SQLKısıt != "") fRehberSınıfı.SQLKısıt += " and ";
					// Single quotes are doubled so the typed text stays inside the quoted LIKE
					// literal.
					fRehberSınıfı.SQLKısıt +=  " " + kosulKolonu + " LIKE '%" + AlpConvert.DbTrToNetsisEng(txKosulAlani.Text).Replace("'", "''") + "%' ";
				}

				// Headers and items are rebuilt from this table on every call, so the column count
				// shown follows whatever the definition returns.
				RehberListesi = fRehberSınıfı.RehberListesi();
				
				lvRehberAlan.Columns.Clear();
				lvRehberAlan.Items.Clear();

				for (int i=0 ; i<RehberListesi.Columns.Count; i++)
				{
					ColumnHeader chBaslik = new System.Windows.Forms.ColumnHeader();
					chBaslik.Text = RehberListesi.Columns[i].ColumnName;
					lvRehberAlan.Columns.Add(chBaslik);
				}

				for (int i=0; i< RehberListesi.Rows.Count;i++)
				{
					String[] sItems = new String[RehberListesi.Columns.Count];
					for (int j=0; j<RehberListesi.Columns.Count; j++)
					{
						// Non-null DateTime cells are reparsed from their string form and shown as
						// day.month.year. A null date falls through to the branches below, where
						// ToString of DBNull gives an empty cell.
						if (RehberListesi.Columns[j].DataType == System.Type.GetType("System.DateTime") && !RehberListesi.Rows[i].IsNull(j)) 
							sItems[j] = System.DateTime.Parse(RehberListesi.Rows[i][j].ToString()).ToString("dd.MM.yyyy");
							else
						if (fRehberSınıfı.IngilizceColletion)
						{
							// Applies the reverse of the DbTrToNetsisEng conversion used on the
							// typed filter, so stored values are shown in Turkish letters.
							sItems[j] = AlpConvert.DbNetsisEngToTr(RehberListesi.Rows[i][j].ToString());
						}
						else
						{
							sItems[j] = RehberListesi.Rows[i][j].ToString();
						}
					}
					ListViewItem Litm = new ListViewItem(sItems);
					// Zero-based odd rows (the 2nd, 4th and so on) are tinted in the caption
					// colour.
					if (i % 2 == 1) Litm.BackColor = Color.MintCream;
					lvRehberAlan.Items.Add(Litm);
				}
				Cursor.Current = Cursors.Default;
			}
			catch (SqlException ex)
			{
				Cursor.Current = Cursors.Default;
				// The provider prefix is removed so only the engine's own message is shown.
				MessageBox.Show(ex.Message.Replace("[Microsoft][SQL Server CE Native Client 3.0][SQL Server CE]",""));
			}
			catch (Exception ex)
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(ex.Message);
			}
		}

		private void KosulAraPB_Click(object sender, System.EventArgs e)
		{
			Listele();
		}

		private void FrmRehber_Load(object sender, System.EventArgs e)
		{
		}

		#region Donus Verilerini Olusturma
		private void Getir_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			// Only definition entries flagged Dönüş produce a return entry; all others are skipped
			// even when a row is focused.
			for (int i=0 ; i< fRehberSınıfı.RehLen ;i++)
					{
						if (fRehberSınıfı.RehberObject(i).Dönüş) // Sadece Dönen veriler listeye botonacak !
						{
							// With no focused row nothing is returned, but the form still closes,
							// so the caller must check DonusDegerleri for entries.
							if (lvRehberAlan.FocusedItem != null)
							{
								RehberDonus Donus = new RehberDonus();
								Donus.ColumnName = fRehberSınıfı.RehberObject(i).ColumnName;
								Donus.DbCaptionName = fRehberSınıfı.RehberObject(i).DbCaptionName;
								// The definition index is used as the sub-item index, so list
								// columns must come back in the same order as the RehberObject
								// entries.
								Donus.DonenDeger = lvRehberAlan.Items[lvRehberAlan.FocusedItem.Index].SubItems[i].Text;
								fDonusDegerleri.DonusObjEkle(Donus);
							}
						}
					}

			// The cursor is reset after Close, so Close must return normally for the default
			// cursor to come back.
			this.Close();
			Cursor.Current = Cursors.Default;
		}
		#endregion

		private void IptalButon_Click(object sender, System.EventArgs e)
		{
			// Leaves DonusDegerleri without entries added by this form, which the caller can read
			// as a cancelled choice.
			this.Close();
		}

		#region Keyboard Area

		private void KlavyeButon_Click(object sender, System.EventArgs e)
		{
			// A manual toggle lasts only until the filter box next gains or loses focus, when the
			// focus handlers set it again.
			ceKeyboard.Enabled = !ceKeyboard.Enabled;
		}

		/// <summary>
		/// The soft keyboard is shown only while the filter box has focus; KlavyeButon toggles it
		/// by hand.
		/// </summary>
		private void txKosulAlani_GotFocus(object sender, System.EventArgs e)
		{
			ceKeyboard.Enabled = true;
		}

		private void txKosulAlani_LostFocus(object sender, System.EventArgs e)
		{
			ceKeyboard.Enabled = false;
		}
		#endregion

		private void lvRehberAlan_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			
		}

		private void lvRehberAlan_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		
		}
	}
}
