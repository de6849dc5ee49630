using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Net;
using System.IO;
using SytaNor.Sms.Tools;
using SytaNor.Sms.Configuration;
using SytaNor.Sms.SendSms;
using System.Diagnostics;
using cgm.lib;
using cgm.lib.Token;
using SytaNor.Sms.StoreSms;

namespace SytaNor.Sms {
	public class ConfigurationProduct: ICustomerDataParent {
		private Guid idDatabase;
		private TokenController tokenController;
		private CustomerDataController customerDataController;
		private string idProduct = "";
		private string productHelpFile = "";
		private string user = LocalizerName.USER_USER;
		private string idAmbulance = "0";

		public ConfigurationProduct() {
			tokenController = new TokenController();
			customerDataController = new CustomerDataController(this);
		}
		
		TokenController ICustomerDataParent.TokenController {
			get { return tokenController; }
		}
		internal TokenController TokenController {
			get { return tokenController; }
		}
		
		internal CustomerDataController CustomerDataController {
			get { return customerDataController; }
		}

		internal string IdProduct {
			get { return idProduct; }
			set {
				value = value.ToUpper().Trim();

				if (value == LocalizerName.PRODUCT_NAME_FOR_AMICUS) { this.idProduct = LocalizerName.PRODUCT_NAME_FOR_AMICUS; } else
				if (value == LocalizerName.PRODUCT_NAME_FOR_PCDOKTOR) { this.idProduct = LocalizerName.PRODUCT_NAME_FOR_PCDOKTOR; } else
				if (value == LocalizerName.PRODUCT_NAME_FOR_PCDENT) { this.idProduct = LocalizerName.PRODUCT_NAME_FOR_PCDENT; } else
				if (value == LocalizerName.PRODUCT_NAME_FOR_MEDICUS) { this.idProduct = LocalizerName.PRODUCT_NAME_FOR_MEDICUS; } else
				if (value == LocalizerName.PRODUCT_NAME_FOR_DENTIST) { this.idProduct = LocalizerName.PRODUCT_NAME_FOR_DENTIST; } else
				if (value == LocalizerName.PRODUCT_NAME_FOR_ADAM) { this.idProduct = LocalizerName.PRODUCT_NAME_FOR_ADAM; } else
				{
					throw new ArgumentException(Localizer.Message("BAD_PRODUCTNAME", LocalizerName.PRODUCT_NAME_FOR_AMICUS, LocalizerName.PRODUCT_NAME_FOR_PCDOKTOR, LocalizerName.PRODUCT_NAME_FOR_PCDENT, LocalizerName.PRODUCT_NAME_FOR_MEDICUS, LocalizerName.PRODUCT_NAME_FOR_DENTIST, LocalizerName.PRODUCT_NAME_FOR_ADAM));
				}
				// The UI keeps its own copy of the product id. It is updated only after a
				// successful match, so a rejected value leaves both copies unchanged.
				SytaNor.Sms.UI.UIHelper.IdProduct = idProduct;
			}
		}
		internal string User {
			get { return user; }
			set {
				value = value.ToUpper().Trim();
				if (value == LocalizerName.USER_USER) { user = LocalizerName.USER_USER; return; }
				if (value == LocalizerName.USER_ADMIN) { user = LocalizerName.USER_ADMIN; return; }
				// An empty user falls back to USER, the same as the field's initial value.
				if (value == "") { user = LocalizerName.USER_USER; return; }
				throw new ArgumentException(Localizer.Message("BAD_USERNAME", LocalizerName.USER_ADMIN, LocalizerName.USER_USER));
			}
		}
		internal Guid IdDatabase {
			get { return this.idDatabase; }
			set {
				// The all-zero Guid is rejected here because Valid uses it as the "not set" marker
				// for IdDatabase.
				if (value == new Guid()) {
					throw new ArgumentException(Localizer.Exception("EMPTYGUID"));
				}
				this.idDatabase = value;
			}
		}
		internal string IdAmbulance {
			get { return idAmbulance; }
			set {
				value = value.ToUpper().Trim();
				// "0" is the field's initial value and the marker Valid uses for "not set", so it
				// cannot be assigned explicitly.
				if (value == "0") {
					throw new ArgumentException(Localizer.Exception("IDAMBULANCE_EMPTY", value));
				}

				if (value == "") {
					throw new ArgumentException(Localizer.Exception("IDAMBULANCE_EMPTY", LocalizerName.EMPTY));
				}

				idAmbulance = value;
			}
		}

		/// <summary>
		/// Expects "PRODUCT|USER|DATABASEGUID|AMBULANCE" as produced by GetProductName. Trailing
		/// parts may be missing, but Valid then throws unless the earlier state already holds a
		/// database id and ambulance. Each part goes through its setter, so a bad part throws
		/// before Valid runs. A malformed Guid part throws FormatException from the Guid
		/// constructor.
		/// </summary>
		internal void SetFromProductName(string productName) {
			productName = productName.ToUpper();
			string[] productNameParts = productName.Split('|');
			IdProduct = productNameParts[0];
			if (productNameParts.Length >= 2) this.User = productNameParts[1];
			if (productNameParts.Length >= 3) this.IdDatabase = new Guid(productNameParts[2]);
			if (productNameParts.Length >= 4) IdAmbulance = productNameParts[3];
			string missingValue = "";
			if (!Valid(ref missingValue)) {
				throw new ArgumentException(Localizer.Exception("BAD_PRODUCTNAME", missingValue));
			}
		}
		/// <summary>
		/// Checks fields in order and reports only the first one missing. The user is never checked
		/// because it always has a value.
		/// </summary>
		internal bool Valid(ref string missingValue) {
			bool isValid = true;
			missingValue = "";
			if (isValid) { if (string.IsNullOrEmpty(idProduct)) { isValid = false; missingValue = "IdProduct"; } }
			if (isValid) { if (IdDatabase == new Guid()) { isValid = false; missingValue = "IdDatabase"; } }
			if (isValid) { if (IdAmbulance == "0") { isValid = false; missingValue = "IdAmbulance"; } }
			return isValid;
		}
		/// <summary>
		/// Produces the string SetFromProductName parses. The whole result is upper-cased, so the
		/// Guid part comes out in upper-case hex, which the Guid constructor still accepts.
		/// </summary>
		internal string GetProductName() {
			StringBuilder strb = new StringBuilder();
			strb.Append(this.IdProduct);
			strb.Append('|');
			strb.Append(this.User);
			strb.Append('|');
			strb.Append(this.IdDatabase);
			strb.Append('|');
			strb.Append(this.IdAmbulance);
			return strb.ToString().ToUpper();
		}
		/// <summary>
		/// Soubor nápovědy musí být uložen v kódování UTF-16 při psaní v MS Notepad.exe jsou 3 možnosti kódování. I když je soubor uložen v kodování UTF-16 nemusí to být automaticky native UTF-16 je nutno pro jistotu ještě provádět konverzi informačních textů na .NET string.
		/// </summary>
		internal string ProductHelpFile {
			get { return productHelpFile; }
			// A path to a file that does not exist is silently ignored and the previous help file
			// stays in effect, in both this object and the UI.
			set { if (File.Exists(value)) { productHelpFile = value; SytaNor.Sms.UI.UIHelper.ProductHelpFile = this.ProductHelpFile; } }
		}
		
		internal bool RoamingEnabled {
			// Only the exact value "A" enables roaming. A missing item or any other value means
			// disabled.
			get { return customerDataController.CustomerDataItem("roaming") == "A"; }
		}
	}
	internal class ResponseXmlDelivered: ResponseXml {
		public ResponseXmlDelivered(XmlDocument responseXml)
			: base(responseXml) {
		}
		public ResponseXmlDelivered(string soubor)
			: base(soubor) {
		}


		/// <summary>
		/// Reads every DataItem of a delivery-status reply. Items without SmsId are skipped. A
		/// missing Status becomes NotDefined, and a missing or empty Delivered becomes
		/// DateTime.MinValue.
		/// </summary>
		public List<SmsDeliveredStatus> ListSmsDeliveredStatus() {
			List<SytaNor.Sms.StoreSms.SmsDeliveredStatus> listSmsStatus = new List<SytaNor.Sms.StoreSms.SmsDeliveredStatus>();
			if (this.responseXml == null) {
				throw new NullReferenceException(string.Format(LocalizerException.NULLREFERENCE_RESPONSE_IS_EMPTY, "ResponseXmlDelivered"));
			}
			XmlNodeList dataItemNodeList = this.responseXml.SelectNodes("/SmsServices/DataArray/DataItem");
			try {
				// The try wraps the whole loop, so a bad SmsId, a non-numeric Status or a
				// Delivered shorter than 14 characters ends the loop. The items read so far are
				// still returned.
				foreach (XmlNode dataItemNode in dataItemNodeList) {
					XmlNode xmlNode1 = dataItemNode.SelectSingleNode("SmsId");
					if (xmlNode1 != null) {
						Guid smsId = new Guid(xmlNode1.InnerText);
						xmlNode1 = dataItemNode.SelectSingleNode("Status");
						int status = StatusDeliverySms.NotDefined;
						if (xmlNode1 != null) {
							status = Convert.ToInt32(xmlNode1.InnerText);
						}
						xmlNode1 = dataItemNode.SelectSingleNode("Delivered");
						DateTime delivered = DateTime.MinValue;
						StringBuilder strb = new StringBuilder();
						if (xmlNode1 != null) {
							if (!string.IsNullOrEmpty(xmlNode1.InnerText)) {
								// 0         1         2         3
								// 01234567890123456789012345678901234
								// YYYYMMDDhhmmss
								strb.Append(xmlNode1.InnerText.Substring(0, 4));
								// The 14-digit stamp is rebuilt as ISO text for parsing:
								// 20110610192339 becomes 2011-06-10T19:23:39. The parse uses the
								// local culture and no time zone.
								strb.Append('-');
								strb.Append(xmlNode1.InnerText.Substring(4, 2));
								strb.Append('-');
								strb.Append(xmlNode1.InnerText.Substring(6, 2));
								strb.Append('T');
								strb.Append(xmlNode1.InnerText.Substring(8, 2));
								strb.Append(':');
								strb.Append(xmlNode1.InnerText.Substring(10, 2));
								strb.Append(':');
								strb.Append(xmlNode1.InnerText.Substring(12, 2));
								if (!DateTime.TryParse(strb.ToString(), out delivered)) {
									delivered = DateTime.MinValue;
								}
								//<Delivered>20110610192339</Delivered>
							}
						}

						listSmsStatus.Add(new SmsDeliveredStatus(smsId, status, delivered));
					}

				}
			}
			catch {
			}


			return listSmsStatus;
		}
	}

	internal class ResponseXmlKredit: ResponseXml {
		public ResponseXmlKredit(XmlDocument responseXml)
			: base(responseXml) {
		}
		public ResponseXmlKredit(string soubor)
			: base(soubor) {
		}


		/// <summary>
		/// On any failure, including a missing node, both outputs are set to "---" so callers can
		/// display them unchanged.
		/// </summary>
		public bool KreditXml(out string smsCount, out string smsPrice) {
			bool isOk = true;
			try {
				smsCount = responseXml.SelectSingleNode("/SmsServices/DataArray/RemainingSms").InnerText;
				smsPrice = responseXml.SelectSingleNode("/SmsServices/DataArray/SmsPriceToCZ").InnerText;
				// Drops the last character of the price text. An empty price makes Substring
				// throw, which takes the "---" path.
				smsPrice = smsPrice.Substring(0, smsPrice.Length - 1);
			}
			catch {
				isOk = false;
				smsCount = "---";
				smsPrice = "---";
			}

			return isOk;
		}
	}

	internal class ResponseXmlSms: ResponseXml {
		public ResponseXmlSms(XmlDocument responseXml)
			: base(responseXml) {
		}
		public ResponseXmlSms(string soubor)
			: base(soubor) {
		}


		/// <summary>
		/// Marks the sent messages that the reply acknowledges. Status "0" means OK and any other
		/// value, including a missing one, means Error. Only the first message with a matching
		/// SmsId is updated. A reply item with an id not in the list changes nothing. An exception
		/// stops processing and leaves the rest untouched.
		/// </summary>
		public bool MessagesSmsXml(List<MessageSms> messagesSms, bool inAutonomMode) {
			bool isOk = true;
			try {
				XmlNodeList nodeList = responseXml.SelectNodes("/SmsServices/DataArray/DataItem");
				foreach (XmlElement nodeDataItem in nodeList) {
					Guid smsId = new Guid();
					string status = "";
					foreach (XmlNode node in nodeDataItem.ChildNodes) {
						if (node.Name == "SmsId") { smsId = new Guid(node.InnerText); }
						if (node.Name == "Status") { status = string.IsNullOrEmpty(node.InnerText) ? "" : node.InnerText; }
					}
					foreach (MessageSms mS in messagesSms) {
						if (mS.SmsId == smsId) {
							if (status.ToUpper().Trim() == "0") {
								mS.ResponseStatusServer = CommonSms.StatusServerEnum.OK;
							} else {
								mS.ResponseStatusServer = CommonSms.StatusServerEnum.Error;
							}

							mS.InAutonomMode = inAutonomMode;

							break;
						}

					}
				}
			}
			catch {
				isOk = false;
			}

			return isOk;
		}
	}

	/// <summary>
	/// Caches the service token and its expiry. A null expiry means it never counts as expired.
	/// </summary>
	internal class TokenController {
		private string currentlyUsedToken = string.Empty;
		private Nullable<DateTime> currentlyUsedTokenExpiration;
		private bool newTokenRequired;
		

		internal string AuthToken {
			get {
				TraceHelper.WriteLine(this, "+", "AuthToken.Get");
				string returnValue = this.currentlyUsedToken;
				// A token expiring within the next five minutes is treated as already expired, so
				// a request started now does not fail midway.
				DateTime dtMinEndure = DateTime.Now.AddMinutes(5);	// když je to méně jak tato minuta je to k ničemu
				bool tokenIsExpired = false;
				if (currentlyUsedTokenExpiration.HasValue) {
					tokenIsExpired = currentlyUsedTokenExpiration <= dtMinEndure;
					TraceHelper.WriteLine(this, string.Empty, "AuthToken.Get - TokenIsExpired", tokenIsExpired.ToString());
				}

				// Without a token service the cached value is returned as is, possibly empty or
				// stale.
				if ((string.IsNullOrEmpty(returnValue) || tokenIsExpired) && (SmsTokenService != null)) {
					String soap;
					// VyzadejToken is used when a new token was demanded by
					// ClearCurrentlyUsedToken or the cached one is near expiry. Otherwise DejToken
					// is tried first.
					if ((newTokenRequired) || (tokenIsExpired)) {
						TraceHelper.WriteLine(this, string.Empty, "AuthToken.Get - VyzadejToken Start");
						soap = this.SmsTokenService.VyzadejToken(true);
						TraceHelper.WriteLine(this, string.Empty, "AuthToken.Get - VyzadejToken End", soap);
						// The demand is consumed even if the service returns nothing usable. The
						// next call then uses DejToken.
						this.newTokenRequired = false;
					} else {
						TraceHelper.WriteLine(this, string.Empty, "AuthToken.Get - DejToken Start");
						soap = this.SmsTokenService.DejToken(true);
						TraceHelper.WriteLine(this, string.Empty, "AuthToken.Get - DejToken End", soap);
						Nullable<DateTime> validTo = null;
						try { 
							validTo =  this.SmsTokenService.Parse(soap).ValidTo;
						} catch (Exception ex) {
							TraceHelper.WriteLine(this, "x", "AuthToken.Get", ex);
						}
						// An expiry that cannot be parsed stays null and is not treated as near
						// expiry, so DejToken's result is kept.
						if ((validTo != null) && (validTo <= dtMinEndure)) {
							TraceHelper.WriteLine(this, string.Empty, "AuthToken.Get - TokenIsExpired", validTo.ToString());
							TraceHelper.WriteLine(this, string.Empty, "AuthToken.Get - VyzadejToken Start");
							soap = this.SmsTokenService.VyzadejToken(true);
							TraceHelper.WriteLine(this, string.Empty, "AuthToken.Get - VyzadejToken End", soap);
						}
					}
					if (!string.IsNullOrEmpty(soap)) {
						XmlDocument xmlDocument = new XmlDocument();
						XmlElement tokenElement = null;
						Nullable<DateTime> validTo = null;
						try {
							xmlDocument.LoadXml(soap);
							tokenElement = xmlDocument.SelectSingleNode("/data/token") as XmlElement;
							validTo = this.SmsTokenService.Parse(soap).ValidTo;
						} catch (Exception ex) {
							TraceHelper.WriteLine(this, "x", "AuthToken.Get", ex);
						}
						// If the reply has no /data/token element, the old token and expiry are
						// kept rather than cleared.
						if (tokenElement != null) {
							this.currentlyUsedToken = tokenElement.InnerText;
							currentlyUsedTokenExpiration = validTo;
						}
					}
					returnValue = this.currentlyUsedToken;
				}
				TraceHelper.WriteLine(this, "-", "AuthToken.Get");
				return returnValue;
			}
		}

		internal ITokenService SmsTokenService { get; set; }

		internal bool ServiceIsImplemented {
			get {
				TraceHelper.WriteLine(this, "+", "ServiceIsImplemented");
				bool isImpl = (SmsTokenService != null);
				TraceHelper.WriteLine(this, "-", "ServiceIsImplemented|" + isImpl.ToString());
				return isImpl;
			}
		}


		internal Nullable<DateTime> TokenExpiration() {
			return currentlyUsedTokenExpiration;
		}

		/// <summary>
		/// Passing true makes the next AuthToken read request a fresh token instead of reusing the
		/// service's current one.
		/// </summary>
		internal void ClearCurrentlyUsedToken(bool newTokenRequired) {
			TraceHelper.WriteLine(this, "+", "ClearCurrentlyUsedToken|" + newTokenRequired.ToString());
			this.currentlyUsedToken = string.Empty;
			this.currentlyUsedTokenExpiration = null;
			this.newTokenRequired = newTokenRequired;
			TraceHelper.WriteLine(this, "-", "ClearCurrentlyUsedToken");
		}
	}

	/// <summary>
	/// Each header method replaces the whole document, so the matching Add methods must run after
	/// their header and before the next header call. Calling them out of order returns false.
	/// </summary>
	class RequestXml {
		
		private XmlDocument xmlDocument;
		public XmlDocument XmlDocument {
			get { return xmlDocument; }
		}
		private string serverUserName = "";
		private string serverUserPassword = "";
				
		/// <summary>
		/// All header methods fail with false while either credential is null or empty.
		/// </summary>
		public RequestXml(string serverUserName, string serverUserPassword) {
			this.serverUserName = System.Security.SecurityElement.Escape(serverUserName);
			this.serverUserPassword = System.Security.SecurityElement.Escape(serverUserPassword);
		}

		/// <summary>
		/// Sestavení XML jednotky "SmsServices/DataHeader" pro předání informace o požadavku
		/// </summary>
		/// <returns></returns>
		public bool KreditXml() {
			bool isOk = true;
			try {
				// Existence nebo žádost o stav SMS je vždy součástí jiných požadavků, 
				// proto se předpokládá, že outlet aplikace je sesynchorizován se serverem
				// a vždy předá alokované přístupy na server.
				// V tomto místě se skrze ale vyvolá exception protože nikde nebyl přečten soubor
				// s lokálními přístupy.
				if (string.IsNullOrEmpty(serverUserName) || string.IsNullOrEmpty(serverUserPassword)) {
					throw new Exception(Localizer.Exception("NOT_ACCESS_DATA"));
				}
				xmlDocument = new XmlDocument();
				// The credentials are placed into the XML text as escaped by the constructor, so
				// characters with special meaning in XML text do not break LoadXml.
				xmlDocument.XmlResolver = null;	// No DTD checking

				string stringXmlDokument = "<?xml version='1.0' encoding='utf-8' ?>"
				+ "<SmsServices>"//<xsd:element name="SmsServices">" 
				+ " <DataHeader>"//<xsd:element name="DataHeader">"
				+ "  <DataType>SMS-Account</DataType>"//<xsd:element name="DataType">"
				+ "  <UserName>" + this.serverUserName + "</UserName>"//<xsd:element name="UserName">"
				+ "  <Password>" + this.serverUserPassword + "</Password>"//<xsd:element name="Password">"
				+ " </DataHeader>"              //</xsd:element> <!--DataHeader-->
				+ "</SmsServices>";             //</xsd:element> <!--SmsServices-->
				
				xmlDocument.LoadXml(stringXmlDokument);
			}
			catch {
				isOk = false;
			}
			return isOk;
		}
		/// <summary>
		/// Sestavení záhlaví XML jednotky "SmsServices/DataHeader"
		/// a vytvoření šablony XML jednotky "SmsServices/DataArray/DataTemplate"
		/// Do šablony se přidávají sekvencí metody MessageSmsAdd() k odeslání.
		/// </summary>
		/// <returns></returns>
		public bool MessagesSmsHeaderXml() {
			bool isOk = true;
			try {
				// Existence nebo žádost o stav SMS je vždy součástí jiných požadavků, 
				// proto se předpokládá, že outlet aplikace je sesynchorizován se serverem
				// a vždy předá alokované přístupy na server.
				// V tomto místě se skrze ale vyvolá exception protože nikde nebyl přečten soubor
				// s lokálními přístupy.
				if (string.IsNullOrEmpty(serverUserName) || string.IsNullOrEmpty(serverUserPassword)) {
					throw new Exception(Localizer.Exception("NOT_ACCESS_DATA"));
				}
				xmlDocument = new XmlDocument();
				xmlDocument.XmlResolver = null;	// No DTD checking

				string stringXmlDokument = "<?xml version='1.0' encoding='utf-8' ?>"
				+ "<SmsServices>"               //<xsd:element name="SmsServices">
				+ " <DataHeader>"               //<xsd:element name="DataHeader">
				+ "  <DataType>SMS</DataType>"  //<xsd:element name="DataType">
				+ "  <UserName>" + this.serverUserName + "</UserName>"       //<xsd:element name="UserName">
				+ "  <Password>" + this.serverUserPassword + "</Password>"   //<xsd:element name="Password">
				+ " </DataHeader>"              //</xsd:element> <!--DataHeader-->
				+ " <DataArray>"                //<xsd:element name="DataArray">
				+ "  <DataTemplate>"            //<xsd:element name="DataTemplate">
				+ "  </DataTemplate>"           //</xsd:element> <!--DataTemplate-->
				+ " </DataArray>"               //</xsd:element> <!--DataArray-->
				+ "</SmsServices>";             //</xsd:element> <!--SmsServices-->
				xmlDocument.LoadXml(stringXmlDokument);

			}
			catch {
				isOk = false;
			}
			return isOk;
		}

		/// <summary>
		/// Sestavení jedné jednotky XML "SmsServices/DataArray/DataTemplate/DataItem".
		/// Kontrola zda je požadováno odeslat odchozí SMS až v čase, který je víc jak jeden den od dneška.
		/// </summary>
		/// <param name="messageSms">Data odeslaného sms</param>
		/// <returns></returns>
		public bool MessageSmsAdd(MessageSms messageSms,  ConfigurationUser configurationUser) {
			bool isOk = true;
			try {
				XmlNode xmlNodeItem = xmlDocument.CreateNode(XmlNodeType.Element, "DataItem", "");

				XmlNode xmlNode = xmlDocument.CreateNode(XmlNodeType.Element, "MobileTerminate", "");
				xmlNode.InnerText = messageSms.MobileTerm;
				xmlNodeItem.AppendChild(xmlNode);

				xmlNode = xmlDocument.CreateNode(XmlNodeType.Element, "NameTerminate", "");
				xmlNode.InnerText = messageSms.NameTerm;
				xmlNodeItem.AppendChild(xmlNode);

				xmlNode = xmlDocument.CreateNode(XmlNodeType.Element, "Text", "");
				xmlNode.InnerText = messageSms.Text;
				xmlNodeItem.AppendChild(xmlNode);

				xmlNode = xmlDocument.CreateNode(XmlNodeType.Element, "SmsId", "");
				xmlNode.InnerText = messageSms.SmsId.ToString();
				xmlNodeItem.AppendChild(xmlNode);

				// Only messages dated tomorrow or later get a SendTime; earlier dates are sent at
				// once and SendPlan is reset to MinValue. The planned time is the ValidFrom date
				// plus the configured time of day. The value is written as 14 digits,
				// yyyyMMddHHmmss, the same layout the delivery reply uses.
				if (messageSms.ValidFrom.Date >= DateTime.Now.Date.AddDays(1)) {
					xmlNode = xmlDocument.CreateNode(XmlNodeType.Element, "SendTime", "");
					DateTime plannedDateAndTime = messageSms.ValidFrom.Date.Add(configurationUser.Configuration.SendTimePlanSms);
					StringBuilder strb = new StringBuilder();
					strb.AppendFormat("{0,4:D4}", plannedDateAndTime.Year);
					strb.AppendFormat("{0,2:D2}", plannedDateAndTime.Month);
					strb.AppendFormat("{0,2:D2}", plannedDateAndTime.Day);
					strb.AppendFormat("{0,2:D2}", plannedDateAndTime.Hour);
					strb.AppendFormat("{0,2:D2}", plannedDateAndTime.Minute);
					strb.AppendFormat("{0,2:D2}", plannedDateAndTime.Second);
					xmlNode.InnerText = strb.ToString();
					xmlNodeItem.AppendChild(xmlNode);
					// SendPlan is set on the caller's object even though the item is appended only
					// at the end; a later failure leaves it set but returns false.
					messageSms.SendPlan = plannedDateAndTime;
				} else {
					messageSms.SendPlan = DateTime.MinValue;
				}

				// Zprávy jsou nyní vždy LongSMSMessages		
				xmlNode = xmlDocument.CreateNode(XmlNodeType.Element, "LongSms", "");
				xmlNode.InnerText = "1";
				xmlNodeItem.AppendChild(xmlNode);

				// Detekce zda je nasledující zpráva SMS informuje uživatele, že není povolen přijem
				if (!configurationUser.Configuration.ReceiveAllowed) {
					xmlNode = xmlDocument.CreateNode(XmlNodeType.Element, "PhoneNumberMo", "");
					xmlNode.InnerText = configurationUser.Configuration.PhoneNumberMo.Trim();
					xmlNodeItem.AppendChild(xmlNode);
				}
				xmlDocument.SelectSingleNode("/SmsServices/DataArray/DataTemplate").AppendChild(xmlNodeItem);
			}
			catch {
				isOk = false;
			}
			return isOk;
		}

		/// <summary>
		/// Sestavení XML jednotky "SmsServices/DataHeader" pro předání informace o požadavku na stav odeslaných SMS
		/// </summary>
		/// <returns></returns>
		public bool StavSmsHeaderXml() {
			bool isOk = true;
			try {
				// Existence nebo žádost o stav SMS je vždy součástí jiných požadavků, 
				// proto se předpokládá, že outlet aplikace je sesynchorizován se serverem
				// a vždy předá alokované přístupy na server.
				// V tomto místě se skrze ale vyvolá exception protože nikde nebyl přečten soubor
				// s lokálními přístupy.
				if (string.IsNullOrEmpty(serverUserName) || string.IsNullOrEmpty(serverUserPassword)) {
					throw new Exception(Localizer.Exception("NOT_ACCESS_DATA"));
				}
				xmlDocument = new XmlDocument();
				xmlDocument.XmlResolver = null;	// No DTD checking

				string stringXmlDokument = "<?xml version='1.0' encoding='utf-8' ?>"
				+ "<SmsServices>"//<xsd:element name="SmsServices">" 
				+ " <DataHeader>"//<xsd:element name="DataHeader">"
				+ "  <DataType>SMS-Status</DataType>"//<xsd:element name="DataType">"
				+ "  <UserName>" + this.serverUserName + "</UserName>"//<xsd:element name="UserName">"
				+ "  <Password>" + this.serverUserPassword + "</Password>"//<xsd:element name="Password">"
				+ " </DataHeader>"              //</xsd:element> <!--DataHeader-->
				+ " <DataArray>"                //<xsd:element name="DataArray">
				+ " </DataArray>"               //</xsd:element> <!--DataArray-->
				+ "</SmsServices>";             //</xsd:element> <!--SmsServices-->

				xmlDocument.LoadXml(stringXmlDokument);
			}
			catch {
				isOk = false;
			}
			return isOk;
		}

		/// <summary>
		/// Sestavení jedné jednotky XML "SmsServices/DataArray/SmsId" pro žádost o stav SMS.
		/// </summary>
		/// <param name="smsId">ID SMS zprávy</param>
		/// <returns></returns>
		public bool StavSmsAdd(Guid smsId) {
			bool isOk = true;
			try {
				XmlNode xmlNode = xmlDocument.CreateNode(XmlNodeType.Element, "SmsId", "");
				xmlNode.InnerText = smsId.ToString();
				xmlDocument.SelectSingleNode("/SmsServices/DataArray").AppendChild(xmlNode);
			}
			catch {
				isOk = false;
			}
			return isOk;
		}


		/// <summary>
		/// Sestavení XML jednotky "SmsServices/DataHeader" pro předání informace o požadavku na seznam došlých SMS
		/// </summary>
		/// <returns></returns>
		public bool DosleXml() {
			bool isOk = true;
			try {
				// Existence nebo žádost o stav SMS je vždy součástí jiných požadavků, 
				// proto se předpokládá, že outlet aplikace je sesynchorizován se serverem
				// a vždy předá alokované přístupy na server.
				// V tomto místě se skrze ale vyvolá exception protože nikde nebyl přečten soubor
				// s lokálními přístupy.
				if (string.IsNullOrEmpty(serverUserName) || string.IsNullOrEmpty(serverUserPassword)) {
					throw new Exception(Localizer.Exception("NOT_ACCESS_DATA"));
				}
				xmlDocument = new XmlDocument();
				xmlDocument.XmlResolver = null;	// No DTD checking

				string stringXmlDokument = "<?xml version='1.0' encoding='utf-8' ?>"
				+ "<SmsServices>"//<xsd:element name="SmsServices">" 
				+ " <DataHeader>"//<xsd:element name="DataHeader">"
				+ "  <DataType>UserReceiveSMS</DataType>"//<xsd:element name="DataType">"
				+ "  <UserName>" + this.serverUserName+"</UserName>"//<xsd:element name="UserName">"
				+ "  <Password>" + this.serverUserPassword +"</Password>"//<xsd:element name="Password">"
				+ " </DataHeader>"              //</xsd:element> <!--DataHeader-->
				+ "</SmsServices>";             //</xsd:element> <!--SmsServices-->

				xmlDocument.LoadXml(stringXmlDokument);
			}
			catch {
				isOk = false;
			}
			return isOk;
		}

		/// <summary>
		/// Sestavení záhlaví XML jednotky "SmsServices/DataHeader" a šablony jednotky XML "SmsServices/DataArray/DataItem"
		/// </summary>
		/// <returns></returns>
		public bool ReceivedSmsHeaderXml() {
			bool isOk = true;
			try {
				
				// Existence nebo žádost o stav SMS je vždy součástí jiných požadavků, 
				// proto se předpokládá, že outlet aplikace je sesynchorizován se serverem
				// a vždy předá alokované přístupy na server.
				// V tomto místě se skrze ale vyvolá exception protože nikde nebyl přečten soubor
				// s lokálními přístupy.
				if (string.IsNullOrEmpty(serverUserName) || string.IsNullOrEmpty(serverUserPassword)) {
					throw new Exception(Localizer.Exception("NOT_ACCESS_DATA"));
				}
				xmlDocument = new XmlDocument();
				xmlDocument.XmlResolver = null;	// No DTD checking

				string stringXmlDokument = "<?xml version='1.0' encoding='utf-8' ?>"
				+ "<SmsServices>"             // <xsd:element name="SmsServices">
				+ " <DataHeader>"             // <xsd:element name="DataHeader">
				+ "  <DataType>StatusReceiveSMS</DataType>"//<xsd:element name="DataType">"
				+ "  <UserName>" + this.serverUserName + "</UserName>"//<xsd:element name="UserName">"
				+ "  <Password>" + this.serverUserPassword + "</Password>"//<xsd:element name="Password">"
				+ " </DataHeader>"            // </xsd:element> <!--DataHeader-->
				+ " <DataArray>"              // <xsd:element name="DataArray">
				+ "  <DataItem>"              // <xsd:element name="DataItem">
				+ "  </DataItem>"             // </xsd:element> <!--DataItem-->
				+ " </DataArray>"             // </xsd:element> <!--DataArray-->
				+ "</SmsServices>";           //</xsd:element> <!--SmsServices-->

				xmlDocument.LoadXml(stringXmlDokument);

			}
			catch {
				isOk = false;
			}
			return isOk;
		}

		/// <summary>
		/// Sestavení jedné jednotky XML "SmsServices/DataArray/DataItem/SmsId".
		/// </summary>
		/// <param name="smsId">ID přijaté SMS zprávy</param>
		/// <returns></returns>
		public bool ReceivedSmsAdd(string smsId) {
			bool isOk = true;
			try {
				XmlNode xmlNode = xmlDocument.CreateNode(XmlNodeType.Element, "SmsId", "");
				xmlNode.InnerText = smsId.Trim();
				xmlDocument.SelectSingleNode("/SmsServices/DataArray/DataItem").AppendChild(xmlNode);
			} catch {
				isOk = false;
			}
			return isOk;
		}
	}
	abstract class ResponseXml {
		protected XmlDocument responseXml;

		public ResponseXml(XmlDocument responseXml) {
			this.responseXml = responseXml;
		}
		/// <summary>
		/// Loads the reply from a file path. A missing or malformed file throws from the
		/// constructor.
		/// </summary>
		public ResponseXml(string Soubor) {
			var x = new XmlDocument();
			x.Load(Soubor);
			this.responseXml = x;
		}
	}

	class SenderXml {
		private XmlDocument responseFromServerXML;
		public XmlDocument ResponseFromServerXML {
			get { return responseFromServerXML; }
		}
		private string responseFromServer = "";
		public string ResponseFromServer {
			get { return responseFromServer; }
		}

		private string url = "";
		public SenderXml(String url) {
			this.url = url;
		}

		/// <summary>
		/// Odesílá vytvořený XML na definovaný odkaz,
		/// čeká se na odpověď.
		/// Odpověď je zpracována do XML struktury,
		/// dalším zpracováním se zabývají jiné třídy.
		/// </summary>
		/// <param name="xmlDocument"></param>
		/// <returns></returns>
		public bool SendXML(XmlDocument xmlDocument, FailExceptionFunc onFailException = null) {
			bool isOk = false;
			try {
				TraceHelper.WriteLine(this, "+", "SendXml", url);
				System.Net.WebRequest webRequest = System.Net.WebRequest.Create(url);

				webRequest.Method = "POST";

				// Interface je definován jen na utf-8
				byte[] data;
				using (MemoryStream ms = new MemoryStream()) {
					XmlWriterSettings xmlSettings = new XmlWriterSettings();
					xmlSettings.Indent = false;							  // Bez odsazování na nové řádky
					// The true argument makes the writer emit a UTF-8 byte order mark before the
					// XML. ContentLength counts it because it is taken from the final buffer.
					xmlSettings.Encoding = new UTF8Encoding(true);
					using (XmlWriter xmlWriter = XmlWriter.Create(ms, xmlSettings)) {
						xmlDocument.WriteTo(xmlWriter);
					}
					data = ms.ToArray();
				}
				TraceHelper.WriteXmlNoPassword(this, string.Empty, "Sendxml", xmlDocument);

				webRequest.ContentType = "text/xml; charset=utf-8";
				webRequest.ContentLength = data.Length;
				using (Stream requestStream = webRequest.GetRequestStream()) {
					requestStream.Write(data, 0, data.Length);
				}
				using (WebResponse webResponse = webRequest.GetResponse()) {
					// GetResponse already throws WebException for most error codes. This check
					// also rejects other non-200 success codes such as 204.
					if (((HttpWebResponse)(webResponse)).StatusCode != HttpStatusCode.OK) {
						throw new WebException(Localizer.Exception("WEB_ERROR", ((HttpWebResponse)(webResponse)).StatusDescription));
					}

					using (MemoryStream backData = new MemoryStream()) {
						using (Stream stream = webResponse.GetResponseStream()) {
							byte[] buffer = new byte[4096];
							copy(stream, backData, buffer);
						}
						// The body is decoded once as text for the empty check and the trace. The
						// stream is then rewound and loaded again, so XmlDocument does its own
						// encoding detection.
						this.responseFromServer = System.Text.Encoding.UTF8.GetString(backData.ToArray());
						if (string.IsNullOrEmpty(responseFromServer)) {
							throw new WebException(Localizer.Exception("WEB_NOT_RESPONSE"));
						}
						TraceHelper.WriteLine(this, string.Empty, "SendXml response", this.responseFromServer);

						this.responseFromServerXML = new XmlDocument();
						this.responseFromServerXML.XmlResolver = null;  // No DTD checking
						backData.Seek(0, SeekOrigin.Begin);
						this.responseFromServerXML.Load(backData);
					}
				}

				isOk = true;
			}
			catch (WebException ex) {
				// A name-resolution failure is recognised only by the localized text of the
				// exception message. On a system with another language it falls into the general
				// branch.
				if (ex.Message.ToUpper().Contains("VZDÁLENÝ NÁZEV NELZE ROZPOZNAT")) {
					throw new ApplicationException(Localizer.Exception("WEB_NOT_CONNECTED"), ex);
				} else {
					throw new ApplicationException(Localizer.Exception("WEB_UNKNOWN_ERROR", ex.Message), ex);
				}
			} catch (Exception ex) {
				if (onFailException != null) {
					onFailException(ex, "App_DispatcherUnhandledException", new StackTrace(true));
				} else {
					CgmContainer.FailException(ex, "App_DispatcherUnhandledException", new StackTrace(true));
				}
			}
			TraceHelper.WriteLine(this, "-", "SendXml");
			return isOk;
		}
		private void copy(Stream source, Stream destination, byte[] buffer) {
			if (source == null) {
				throw new ArgumentNullException("source");
			}
			if (destination == null) {
				throw new ArgumentNullException("destination");
			}
			if (buffer == null) {
				throw new ArgumentNullException("buffer");
			}
			// Rejects buffers under 128 bytes. Reading stops at the first zero-byte read, which
			// for streams means end of data.
			if (buffer.Length < 128) {
				throw new ArgumentException("Buffer is too small", "buffer");
			}
			bool copying = true;
			while (copying) {
				int bytesRead = source.Read(buffer, 0, buffer.Length);
				if (bytesRead > 0) {
					destination.Write(buffer, 0, bytesRead);
				} else {
					destination.Flush();
					copying = false;
				}
			}
		}
	}

}
