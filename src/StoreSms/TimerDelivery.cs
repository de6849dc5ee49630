/*
 * A Windows Forms timer that also carries an integer counter, HowManyTimes. The timer never
 * changes the counter itself; callers read and update it.
 */
namespace SytaNor.Sms.StoreSms
{
    using System.ComponentModel;
    using System.Windows.Forms;

    internal class TimerDelivery : System.Windows.Forms.Timer
    {
        private int howManyTimes;

        public TimerDelivery(IContainer container) : base(container)
        {
        }
        public TimerDelivery() : base()
        {
        }

        public int HowManyTimes { get { return this.howManyTimes; } set { this.howManyTimes = value; } }
    }
}
