/*
 * Shows the details of one stored SMS in a Windows Forms user control: recipient name and number,
 * message text with its character count, user names, delivery status and a date line. Most
 * properties read and write label text directly. Delivery status, the deleted flag and the three
 * dates are kept in fields, and every one of their setters calls setDatesText, which rebuilds the
 * date and status labels from all of them, so these can be set in any order. DiacriticsSupported
 * is read only when SmsText is set, so it must be set first for the character count to use it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using SytaNor.Sms.Tools.UI.Common;

namespace SytaNor.Sms.StoreSms
{
	/// <summary>
	/// detail uložené SMS zprávy
	/// </summary>
	public class CtrStoreSmsDetail : UserControl
	{

		private bool deletedSms = false;
		private bool diacriticsSupported;
		/// <summary>
		/// Separator written between the server date and the delivery or planned date.
		/// </summary>
		private const string _ODDELOVAC_DATUMU = ",";

		#region WindowsForms code
		private IContainer components;
		private Panel pnlTextulkyView;
		private Label lblPocetZnaku;
		private Label lblTxtPocetZnaku;
		private Label lblDetailZpravy;
		private RoundCornerPanel pnlRoundView;
		private Panel pnlUvnitrRoundViewNahore;
		private Label lblTxtText;
		private Label lblZprava;
		private Label lblTxtMobileTerm;
		private Label lblMobil;
		private Label lblTxtNameTerm;
		private Label lblName;
		private Panel pnlUvnitrRoundViewDole;
		private Label lblNameUser;
		private Label lblTxtDeliveryStatus;
		private Label lblDeliveryStatus;
		private Label lblDeliveryDate;
		private Label lblTxtDeliveryDate;
		private Label lblServerUserName;
		private Label lblTxtServerUserName;
		private Label lblTxtNameUser;
		#endregion

		/// <summary>
		/// Starts as NotDefined (-1), which IsFinal treats as not final, so the planned send date
		/// is considered until a real status arrives.
		/// </summary>
		private int deliverysStatus = StatusDeliverySms.NotDefined;
		/// <summary>
		/// DateTime.MinValue in these date fields means "not set"; setDatesText skips unset or
		/// too-early values.
		/// </summary>
		private DateTime deliveryDate = DateTime.MinValue;
		private DateTime dateTimeServer = DateTime.MinValue;
		private DateTime sendPlan = DateTime.MinValue;


		public CtrStoreSmsDetail()
		{
			// toto volání je požadováno Návrhářem.
			InitializeComponent();
			// With mnemonics off, an '&' in the SMS text is shown as typed rather than turned into
			// an access-key underline.
			lblTxtText.UseMnemonic = false;
		}

		/// <summary>
		/// přijímač jména adresáta
		/// </summary>
		public string NameTerm
		{
			get { return lblTxtNameTerm.Text; }
			set { lblTxtNameTerm.Text = value; }
		}

		/// <summary>
		/// přijímač čísla adresáta
		/// </summary>
		public string MobileTerm
		{
			get { return lblTxtMobileTerm.Text; }
			set { lblTxtMobileTerm.Text = value; }
		}

		/// <summary>
		/// text SMS zprávy
		/// </summary>
		public string SmsText
		{
			get { return lblTxtText.Text; }
			set
			{
				lblTxtText.Text = value;
				// The count is taken from the label right after assignment; changing
				// DiacriticsSupported later does not recount until SmsText is set again.
				lblTxtPocetZnaku.Text = CommonSms.CountSmsCharsStatic(lblTxtText.Text, diacriticsSupported);
			}
		}

		/// <summary>
		/// stav doručení zprávy adresátovi
		/// </summary>
		public int DeliveryStatus
		{
			get { return deliverysStatus; }
			set
			{
				deliverysStatus = value;
				setDatesText();
			}
		}

		/// <summary>
		/// podporováné diakritiky v rámci zprávy - pokud false, tak se diakritici nepočítají
		/// </summary>
		public bool DiacriticsSupported
		{
			get { return this.diacriticsSupported; }
			set
			{
				this.diacriticsSupported = value;
			}
		}

		/// <summary>
		/// zpráva byla smazána
		/// </summary>
		public bool DeleledSms
		{
			get { return deletedSms; }
			set
			{
				deletedSms = value;
				setDatesText();
			}
		}

		/// <summary>
		/// datum doručení zprávy
		/// </summary>
		public DateTime DeliveryDate
		{
			get { return deliveryDate; }
			set
			{
				deliveryDate = value;
				setDatesText();
			}
		}

		/// <summary>
		/// datum a čas kdy bylo řešeno na serveru
		/// </summary>
		public DateTime DateTimeServer
		{
			get { return dateTimeServer; }
			set
			{
				dateTimeServer = value;
				setDatesText();
			}
		}

		/// <summary>
		/// plánované datum odeslání
		/// </summary>
		public DateTime SendPlan
		{
			get { return sendPlan; }
			set
			{
				sendPlan = value;
				setDatesText();
			}
		}


		/// <summary>
		/// uuser název pro zobrazení uživatele
		/// </summary>
		public string NameUser
		{
			get { return lblTxtNameUser.Text; }
			set { lblTxtNameUser.Text = value; }
		}

		/// <summary>
		/// uživatel na provedl akci na serveru - column UserName
		/// </summary>
		public string ServerUsername
		{
			get { return lblTxtServerUserName.Text; }
			set { lblTxtServerUserName.Text = value; }
		}

		/// <summary>
		/// zvýraznění čísla příjemce
		/// </summary>
		public bool IsMobileTermHighlighted
		{
			set
			{
				if (value == true)
				{
					lblTxtMobileTerm.ForeColor = Color.Red;
					lblMobil.ForeColor = Color.Red;
				}
				else
				{
					// Switching the highlight off copies the name label's colour, which returns
					// both labels to the designer colour they share with it.
					lblTxtMobileTerm.ForeColor = lblTxtNameTerm.ForeColor;
					lblMobil.ForeColor = lblTxtNameTerm.ForeColor;
				}
			}
		}




		/// <summary>
		/// Rebuilds the date caption and text and the status text from the current fields. For
		/// example, not deleted, server date set, status 0 (final) and a delivery date in 2024
		/// gives "serverDate, deliveryDate". Status -1 with a send plan tomorrow gives "serverDate,
		/// plán" followed by the short date.
		/// </summary>
		private void setDatesText()
		{
			if (deletedSms == true)
			{
				this.lblDeliveryDate.Text =  LocalizerControl.DELIVERYDATE_DELETED;
			}
			else
			{
				this.lblDeliveryDate.Text = LocalizerControl.DELIVERYDATE_DORUCENO;
			}




			StringBuilder dates = new StringBuilder();

			if (dateTimeServer != DateTime.MinValue)
			{
				dates.Append(dateTimeServer);
			}

			if (StatusDeliverySms.IsFinal(deliverysStatus))
			{
				// Delivery dates before 1 January 2000, including the MinValue default, are left
				// out.
				if (deliveryDate >= new DateTime(2000, 1, 1))
				{
					dates.Append(_ODDELOVAC_DATUMU);
					dates.Append(" ");
					dates.Append(deliveryDate);
				}
			}
			else
			{
				// A planned date is shown only while it is still in the future by local time, and
				// only as a short date with no time.
				if (sendPlan > DateTime.Now)
				{
					dates.Append(_ODDELOVAC_DATUMU);
					dates.Append(" plán ");
					dates.AppendFormat("{0:d}", sendPlan.Date);
				}
			}

		
			lblTxtDeliveryDate.Text = dates.ToString();

			if (lblTxtDeliveryDate.Text.Trim() == _ODDELOVAC_DATUMU)
			{
				this.lblTxtDeliveryDate.Text = "";
			}

			// For a deleted message the status text is blanked instead of being looked up.
			if (this.deletedSms)
			{
				this.lblTxtDeliveryStatus.Text = "";
			}
			else
			{
				this.lblTxtDeliveryStatus.Text = StatusDeliverySms.TextDescription( this.deliverysStatus );
			}

		}



		/// <summary>
		/// Vyčistí všechny používané prostředky.
		/// </summary>
		/// <param name="disposing">true, když by se měly používané prostředky spravované vyhledat; jinak false.</param>
		protected override void Dispose(bool disposing)
		{
			// The designer container exists only when components were added to it, so it is
			// disposed only on an explicit Dispose and when it is not null.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Kód vygenerovaný pomocí Návrháře komponent

		/// <summary>
		/// Metoda podporující návrháře - neupravovat obsah této metody v editoru kódu.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrStoreSmsDetail));
			this.pnlTextulkyView = new System.Windows.Forms.Panel();
			this.lblPocetZnaku = new System.Windows.Forms.Label();
			this.lblTxtPocetZnaku = new System.Windows.Forms.Label();
			this.lblDetailZpravy = new System.Windows.Forms.Label();
			this.pnlRoundView = new SytaNor.Sms.Tools.UI.Common.RoundCornerPanel();
			this.pnlUvnitrRoundViewNahore = new System.Windows.Forms.Panel();
			this.pnlUvnitrRoundViewDole = new System.Windows.Forms.Panel();
			this.lblTxtNameUser = new System.Windows.Forms.Label();
			this.lblNameUser = new System.Windows.Forms.Label();
			this.lblTxtDeliveryStatus = new System.Windows.Forms.Label();
			this.lblDeliveryStatus = new System.Windows.Forms.Label();
			this.lblDeliveryDate = new System.Windows.Forms.Label();
			this.lblTxtDeliveryDate = new System.Windows.Forms.Label();
			this.lblServerUserName = new System.Windows.Forms.Label();
			this.lblTxtServerUserName = new System.Windows.Forms.Label();
			this.lblTxtText = new System.Windows.Forms.Label();
			this.lblZprava = new System.Windows.Forms.Label();
			this.lblTxtMobileTerm = new System.Windows.Forms.Label();
			this.lblMobil = new System.Windows.Forms.Label();
			this.lblTxtNameTerm = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.pnlTextulkyView.SuspendLayout();
			this.pnlRoundView.SuspendLayout();
			this.pnlUvnitrRoundViewNahore.SuspendLayout();
			this.pnlUvnitrRoundViewDole.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTextulkyView
			// 
			this.pnlTextulkyView.Controls.Add(this.lblPocetZnaku);
			this.pnlTextulkyView.Controls.Add(this.lblTxtPocetZnaku);
			this.pnlTextulkyView.Controls.Add(this.lblDetailZpravy);
			resources.ApplyResources(this.pnlTextulkyView, "pnlTextulkyView");
			this.pnlTextulkyView.Name = "pnlTextulkyView";
			// 
			// lblPocetZnaku
			// 
			resources.ApplyResources(this.lblPocetZnaku, "lblPocetZnaku");
			this.lblPocetZnaku.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(160)))));
			this.lblPocetZnaku.Name = "lblPocetZnaku";
			// 
			// lblTxtPocetZnaku
			// 
			resources.ApplyResources(this.lblTxtPocetZnaku, "lblTxtPocetZnaku");
			this.lblTxtPocetZnaku.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(160)))));
			this.lblTxtPocetZnaku.Name = "lblTxtPocetZnaku";
			// 
			// lblDetailZpravy
			// 
			resources.ApplyResources(this.lblDetailZpravy, "lblDetailZpravy");
			this.lblDetailZpravy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(160)))));
			this.lblDetailZpravy.Name = "lblDetailZpravy";
			// 
			// pnlRoundView
			// 
			this.pnlRoundView.BackColor = System.Drawing.Color.White;
			this.pnlRoundView.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(197)))), ((int)(((byte)(230)))));
			this.pnlRoundView.BorderRadius = 12;
			this.pnlRoundView.Controls.Add(this.pnlUvnitrRoundViewNahore);
			resources.ApplyResources(this.pnlRoundView, "pnlRoundView");
			this.pnlRoundView.Name = "pnlRoundView";
			// 
			// pnlUvnitrRoundViewNahore
			// 
			this.pnlUvnitrRoundViewNahore.Controls.Add(this.pnlUvnitrRoundViewDole);
			this.pnlUvnitrRoundViewNahore.Controls.Add(this.lblTxtText);
			this.pnlUvnitrRoundViewNahore.Controls.Add(this.lblZprava);
			this.pnlUvnitrRoundViewNahore.Controls.Add(this.lblTxtMobileTerm);
			this.pnlUvnitrRoundViewNahore.Controls.Add(this.lblMobil);
			this.pnlUvnitrRoundViewNahore.Controls.Add(this.lblTxtNameTerm);
			this.pnlUvnitrRoundViewNahore.Controls.Add(this.lblName);
			resources.ApplyResources(this.pnlUvnitrRoundViewNahore, "pnlUvnitrRoundViewNahore");
			this.pnlUvnitrRoundViewNahore.Name = "pnlUvnitrRoundViewNahore";
			// 
			// pnlUvnitrRoundViewDole
			// 
			this.pnlUvnitrRoundViewDole.Controls.Add(this.lblTxtNameUser);
			this.pnlUvnitrRoundViewDole.Controls.Add(this.lblNameUser);
			this.pnlUvnitrRoundViewDole.Controls.Add(this.lblTxtDeliveryStatus);
			this.pnlUvnitrRoundViewDole.Controls.Add(this.lblDeliveryStatus);
			this.pnlUvnitrRoundViewDole.Controls.Add(this.lblDeliveryDate);
			this.pnlUvnitrRoundViewDole.Controls.Add(this.lblTxtDeliveryDate);
			this.pnlUvnitrRoundViewDole.Controls.Add(this.lblServerUserName);
			this.pnlUvnitrRoundViewDole.Controls.Add(this.lblTxtServerUserName);
			resources.ApplyResources(this.pnlUvnitrRoundViewDole, "pnlUvnitrRoundViewDole");
			this.pnlUvnitrRoundViewDole.Name = "pnlUvnitrRoundViewDole";
			// 
			// lblTxtNameUser
			// 
			resources.ApplyResources(this.lblTxtNameUser, "lblTxtNameUser");
			this.lblTxtNameUser.AutoEllipsis = true;
			this.lblTxtNameUser.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.lblTxtNameUser.Name = "lblTxtNameUser";
			// 
			// lblNameUser
			// 
			resources.ApplyResources(this.lblNameUser, "lblNameUser");
			this.lblNameUser.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.lblNameUser.Name = "lblNameUser";
			// 
			// lblTxtDeliveryStatus
			// 
			resources.ApplyResources(this.lblTxtDeliveryStatus, "lblTxtDeliveryStatus");
			this.lblTxtDeliveryStatus.AutoEllipsis = true;
			this.lblTxtDeliveryStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.lblTxtDeliveryStatus.Name = "lblTxtDeliveryStatus";
			// 
			// lblDeliveryStatus
			// 
			resources.ApplyResources(this.lblDeliveryStatus, "lblDeliveryStatus");
			this.lblDeliveryStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.lblDeliveryStatus.Name = "lblDeliveryStatus";
			// 
			// lblDeliveryDate
			// 
			resources.ApplyResources(this.lblDeliveryDate, "lblDeliveryDate");
			this.lblDeliveryDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.lblDeliveryDate.Name = "lblDeliveryDate";
			// 
			// lblTxtDeliveryDate
			// 
			resources.ApplyResources(this.lblTxtDeliveryDate, "lblTxtDeliveryDate");
			this.lblTxtDeliveryDate.AutoEllipsis = true;
			this.lblTxtDeliveryDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.lblTxtDeliveryDate.Name = "lblTxtDeliveryDate";
			// 
			// lblServerUserName
			// 
			resources.ApplyResources(this.lblServerUserName, "lblServerUserName");
			this.lblServerUserName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.lblServerUserName.Name = "lblServerUserName";
			// 
			// lblTxtServerUserName
			// 
			resources.ApplyResources(this.lblTxtServerUserName, "lblTxtServerUserName");
			this.lblTxtServerUserName.AutoEllipsis = true;
			this.lblTxtServerUserName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.lblTxtServerUserName.Name = "lblTxtServerUserName";
			// 
			// lblTxtText
			// 
			resources.ApplyResources(this.lblTxtText, "lblTxtText");
			this.lblTxtText.AutoEllipsis = true;
			this.lblTxtText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.lblTxtText.Name = "lblTxtText";
			// 
			// lblZprava
			// 
			resources.ApplyResources(this.lblZprava, "lblZprava");
			this.lblZprava.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.lblZprava.Name = "lblZprava";
			// 
			// lblTxtMobileTerm
			// 
			resources.ApplyResources(this.lblTxtMobileTerm, "lblTxtMobileTerm");
			this.lblTxtMobileTerm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.lblTxtMobileTerm.Name = "lblTxtMobileTerm";
			// 
			// lblMobil
			// 
			resources.ApplyResources(this.lblMobil, "lblMobil");
			this.lblMobil.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.lblMobil.Name = "lblMobil";
			// 
			// lblTxtNameTerm
			// 
			resources.ApplyResources(this.lblTxtNameTerm, "lblTxtNameTerm");
			this.lblTxtNameTerm.AutoEllipsis = true;
			this.lblTxtNameTerm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.lblTxtNameTerm.Name = "lblTxtNameTerm";
			// 
			// lblName
			// 
			resources.ApplyResources(this.lblName, "lblName");
			this.lblName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(61)))), ((int)(((byte)(90)))));
			this.lblName.Name = "lblName";
			// 
			// CtrStoreSmsDetail
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.pnlRoundView);
			this.Controls.Add(this.pnlTextulkyView);
			this.Name = "CtrStoreSmsDetail";
			resources.ApplyResources(this, "$this");
			this.pnlTextulkyView.ResumeLayout(false);
			this.pnlRoundView.ResumeLayout(false);
			this.pnlUvnitrRoundViewNahore.ResumeLayout(false);
			this.pnlUvnitrRoundViewNahore.PerformLayout();
			this.pnlUvnitrRoundViewDole.ResumeLayout(false);
			this.pnlUvnitrRoundViewDole.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}

}
