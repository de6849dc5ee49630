/*
 * Typed collection of IGridSendSms items that adds no members of its own, takes all behaviour from
 * its generic base class, and is hidden from COM.
 */
using SytaNor.Sms.Properties;

namespace SytaNor.Sms.SendSms
{
    /// <summary>
    ///  Коленкцция обекта  сообщения для дальнейшей отправки 
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("3C226CD3-F667-42C5-AACC-6BFB3EDF2A2C")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    internal class CollectionMessagesSms : Tools.Collections.SortedCollection<IGridSendSms>
    {

        /// <summary>
        /// The body is empty, so creating an instance only runs the base class's parameterless
        /// constructor.
        /// </summary>
        public CollectionMessagesSms()
        {

        }


    }
}
