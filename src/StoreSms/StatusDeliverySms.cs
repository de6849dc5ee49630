/*
 * Interprets raw integer SMS delivery status codes three ways: as an icon group, as final or still
 * pending, and as localized text. IconDescription first groups the code through GeDeliveryStatus
 * and then picks a resource icon for the group. The detail control uses IsFinal to choose between
 * showing a delivery date and a planned send date, and TextDescription to fill its status label.
 * Code -1 matches NotDefined. Codes missing from a switch fall to its default branch: the UNKNOWN
 * group, not final, and a formatted server-error text.
 */
using System;
using System.Drawing;
using SytaNor.Sms.Properties;

using System.Runtime.InteropServices;

namespace SytaNor.Sms.StoreSms
{
	/// <summary>
	/// informace o stavu SMS zprávy
	/// </summary>
	[ComVisible(false), Guid("19ADEAC5-3837-4E49-BA78-25B62F8144D8")]
	public static class StatusDeliverySms
	{
		/// <summary>
		/// Stav doručení zprávy nemá definovaný stav
		/// </summary>
		public static int NotDefined { get { return -1; } }

		/// <summary>
		/// rozdělení stavů DLR do skupin pro ikony
		/// </summary>
		public enum DeliveryIcon
		{
			/// <summary>
			/// Zpráva byla doručena.
			/// </summary>
			OK = 0,
			/// <summary>
			/// Zpráva nebyla doručena.
			/// </summary>
			NOTDELIVERED = 1,
			/// <summary>
			/// Zpráva zatím nebyla doručena. 
			/// </summary>
			WAITING = 2,
			/// <summary>
			/// Doručení neznámo
			/// </summary>
			UNKNOWN = 3
		}


		/// <summary>
		/// konverze raw statusů na ikony
		/// </summary>
		/// <param name="status">raw stav</param>
		/// <returns></returns>
		public static DeliveryIcon GeDeliveryStatus(int status)
		{
			// Grouping: -1 and 11–14 are WAITING; 0 is OK; 1–7 and 10 are NOTDELIVERED; 15 and
			// every other code, such as 8, 9 or 100, are UNKNOWN.
			DeliveryIcon idx = DeliveryIcon.UNKNOWN;

			switch (status)
			{
				case -1:
					idx = DeliveryIcon.WAITING;
					break;
				case 0:
					idx = DeliveryIcon.OK;
					break;
				case 1:
					idx = DeliveryIcon.NOTDELIVERED;
					break;
				case 2:
					idx = DeliveryIcon.NOTDELIVERED;
					break;
				case 3:
					idx = DeliveryIcon.NOTDELIVERED;
					break;
				case 4:
					idx = DeliveryIcon.NOTDELIVERED;
					break;
				case 5:
					idx = DeliveryIcon.NOTDELIVERED;
					break;
				case 6:
					idx = DeliveryIcon.NOTDELIVERED;
					break;
				case 7:
					idx = DeliveryIcon.NOTDELIVERED;
					break;
				case 10:
					idx = DeliveryIcon.NOTDELIVERED;
					break;
				case 11:
					idx = DeliveryIcon.WAITING;
					break;
				case 12:
					idx = DeliveryIcon.WAITING;
					break;
				case 13:
					idx = DeliveryIcon.WAITING;
					break;
				case 14:
					idx = DeliveryIcon.WAITING;
					break;
				case 15:
					idx = DeliveryIcon.UNKNOWN;
					break;
				default:
					idx = DeliveryIcon.UNKNOWN;
					break;
			}

			return idx;
		}

		/// <summary>
		/// ikona zobrazující stav doručení
		/// </summary>
		/// <param name="status"></param>
		/// <returns></returns>
		public static Icon IconDescription(int status)
		{
			DeliveryIcon idx = GeDeliveryStatus(status);
			// Starts as the unknown icon, so a DeliveryIcon value outside the four named ones
			// still yields an icon.
			Icon _icoObrazek = Resources.StatusSmsUnknown;

			switch (idx)
			{
				case DeliveryIcon.OK:
					_icoObrazek = Resources.MobileTermOK;
					break;
				case DeliveryIcon.NOTDELIVERED:
					_icoObrazek = Resources.StatusSmsNotDeliverd;
					break;
				case DeliveryIcon.WAITING:
					_icoObrazek = Resources.StatusSmsWaiting;
					break;
				case DeliveryIcon.UNKNOWN:
					_icoObrazek = Resources.StatusSmsUnknown;
					break;
			}

			return _icoObrazek;
		}

		/// <summary>
		/// Konečný stav doručovaní 
		/// </summary>
		public static bool IsFinal(int status)
		{
			// True for 0–7, 10, 15 and 100; false for -1, 11–14 and any other code. For example,
			// status 12 returns false, so the detail control shows a future planned date instead
			// of a delivery date.
			switch (status)
			{
				case -1:
					return false;
				case 0:
					return true;
				case 1:
					return true;
				case 2:
					return true;
				case 3:
					return true;
				case 4:
					return true;
				case 5:
					return true;
				case 6:
					return true;
				case 7:
					return true;
				case 10:
					return true;
				case 11:
					return false;
				case 12:
					return false;
				case 13:
					return false;
				case 14:
					return false;
				case 15:
					return true;
                case 100:
                    return true;
                default:
					return false;
			}
		}


		/// <summary>
		/// text popisující stav doručení zprávy.
		/// </summary>
		/// <param name="status"></param>
		/// <returns></returns>
		public static string TextDescription(int status)
		{
			switch (status)
			{
				case -1:
					return LocalizerName.SMS_STATUS_WAITING;
				case 0:
					return LocalizerName.SMS_STATUS_OK;
				case 1:
					return LocalizerName.SMS_STATUS_NOT_DELIVERED;
				case 2:
					return LocalizerName.SMS_STATUS_BAD_NUMBER;
				case 3:
					return LocalizerName.SMS_STATUS_EXPIRED;
				case 4:
					return LocalizerName.SMS_STATUS_FORMAT_NUMBER;
				case 5:
					return LocalizerName.SMS_STATUS_OTHER_ERROR;
				case 6:
					return LocalizerName.SMS_STATUS_OCCURRED;
				case 7:
					return LocalizerName.SMS_STATUS_LONG_TEXT;
				case 10:
					return LocalizerName.SMS_STATUS_PARTLY_I;
				case 11:
					return LocalizerName.SMS_STATUS_UNKNOWN;
				case 12:
					return LocalizerName.SMS_STATUS_PARTLY_UNKNOWN;
				case 13:
					return LocalizerName.SMS_STATUS_PARTLY_II;
				case 14:
					return LocalizerName.SMS_STATUS_INCOMPLETE_WAIT;
				case 15:
					return LocalizerName.SMS_STATUS_BAD_ID;
                case 100:
                    return LocalizerName.SMS_STATUS_PERMANENTLY_UNKNOWN;
                default:
					// Any other code looks up the SMS_STATUS_SEERVER_ERROR text and passes it the
					// code as a string. For example, status 42 passes "42".
					return string.Format(Localizer.Name("SMS_STATUS_SEERVER_ERROR", status.ToString().Trim()));
			}
		}
	}
}
