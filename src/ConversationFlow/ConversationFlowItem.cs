namespace SytaNor.Sms.ConversationFlow
{
	using System;

	/// <summary>
	/// Položka vlákna konverzace: odeslaná SMS z archivu (StoredSmsGridStub) nebo přijatá SMS
	/// (ReceivedSmsGridStub) s časem, podle kterého se vlákno řadí.
	/// </summary>
	internal class ConversationFlowItem : IGridConversationFlow
	{
		private readonly object sms;
		private readonly DateTime responseTime;
		private readonly EnumSmsTypes typSms;

		internal ConversationFlowItem(object sms, DateTime responseTime, EnumSmsTypes typSms)
		{
			this.sms = sms;
			this.responseTime = responseTime;
			this.typSms = typSms;
		}

		public object Sms { get { return this.sms; } }

		public DateTime ResponseTime { get { return this.responseTime; } }

		internal EnumSmsTypes TypSms { get { return this.typSms; } }
	}
}
