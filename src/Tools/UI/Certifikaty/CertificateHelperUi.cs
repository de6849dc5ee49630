/*
 * Shows a modal WinForms dialog in which the user picks one certificate, either from a supplied
 * collection or from the personal store loaded through CertificateHelper. The explicit
 * ICertificateHelper members take an int owner handle, turn it into an IntPtr and forward to the
 * public methods. SelectCertificateFromPersonalStore loads the store and hands it to
 * SelectCertificate, which builds the form, preselects the preferred certificate and returns the
 * user's choice.
 */
using System;
using System.Windows.Forms;
using SytaNor.Sms.Tools.Certifikaty;

namespace SytaNor.Sms.Tools.UI.Certifikaty
{
	// Helper class that implements user interface dialogs for displaying and choosing
	// certificates

	public class CertificateHelperUi : ICertificateHelper
	{
        /// <summary>
        /// Forwards with an empty caption; a handle of 0 becomes IntPtr.Zero (new IntPtr() is
        /// zero), so the dialog gets no owner.
        /// </summary>
        Certificate ICertificateHelper.SelectCertificate(
            CertificateCollection certificateCollection, 
            SytaNor.Sms.Tools.Certifikaty.ICertificateInfo preferredCertificate, 
            int dlgOwnerHandle)
        {
            return this.SelectCertificate(
                certificateCollection, 
                preferredCertificate, 
                "", 
                dlgOwnerHandle == 0 ? new IntPtr() : new IntPtr(dlgOwnerHandle));
        }

		// Displays list of certificates in a modal dialog. Preferred certificate is checked.
		// Optional caption can be provided

		public Certificate SelectCertificate(
            CertificateCollection certificateCollection, 
            SytaNor.Sms.Tools.Certifikaty.ICertificateInfo preferredCertificate, 
            string caption, 
            System.IntPtr dlgOwnerHandle)
		{
			if (certificateCollection == null)
			{
				throw new ArgumentNullException("certificateCollection");
			}

			// Owner stays null when no handle is given, and ShowDialog then picks its default
			// owner.
			IWin32Window owner = null;
			if (dlgOwnerHandle != IntPtr.Zero)
			{
				// FromHandle finds only windows this process already wraps in a NativeWindow; for
				// any other handle owner stays null.
				owner = NativeWindow.FromHandle(dlgOwnerHandle);
			}

			// The using disposes the form only after SelectedCertificate has been read inside it.
			using (SelectCertificateFrm selectCertificateFrm = new SelectCertificateFrm(caption))
			{
				selectCertificateFrm.Certificates = certificateCollection;
				
                CertificateHelper helper = new CertificateHelper();
                // The preferred certificate is looked up in the personal store, not in
                // certificateCollection, so a preselection may be absent from the shown list.
                selectCertificateFrm.SelectedCertificate = helper.FindCertificateWithinPersonalStore(preferredCertificate);
                if (selectCertificateFrm.ShowDialog(owner) == DialogResult.OK)
				{
                    return selectCertificateFrm.SelectedCertificate;
				}
			}
			// Reached for any dialog result other than OK, such as cancel or close.
			return null;
		}

		// Opens a Certificate store and passes the certificates to the SelectCertificate
		// function

		public Certificate SelectCertificateFromPersonalStore(
            ICertificateInfo preferredCertificate, string caption, System.IntPtr dlgOwnerHandle)
		{
            CertificateHelper helper = new CertificateHelper();

            CertificateCollection certificateCollection = helper.LoadCertificatesFromPersonalStore();

			return this.SelectCertificate(
				certificateCollection, 
                preferredCertificate, 
				caption, 
				dlgOwnerHandle);
		}

        /// <summary>
        /// Same handle mapping as the other explicit member: 0 means no owner.
        /// </summary>
        Certificate ICertificateHelper.SelectCertificateFromPersonalStore(
            ICertificateInfo preferredCertificate, string caption, int dlgOwnerHandle)
        {
            return this.SelectCertificateFromPersonalStore(
                preferredCertificate, 
                caption, 
                dlgOwnerHandle == 0 ? new IntPtr() : new IntPtr(dlgOwnerHandle));
        }
	}
}
