using System.Collections.Generic;
using Elravan.Core;
using Elravan.Network;
using JsonFx.Json;

namespace Elravan.Server
{
	/// <summary>
	/// Posts the commands executed locally since the last batch, as the JSON field "batch". An
	/// implicit batch with no commands completes at once without a request.
	/// </summary>
	public class SendBatchTask : ServerTask
	{
		private readonly List<BatchItem> _items;
		private readonly bool _force;

		public SendBatchTask(ProcessingQueue queue, List<BatchItem> items, bool force) : base(queue, UrlType.Core, "Batch")
		{
			_items = items;
			_force = force;
		}

		internal bool SendsRequest { get { return _items.Count > 0 || _force; } }

		public override void Start()
		{
			if (SendsRequest)
			{
				base.Start();
				return;
			}
			End(true);
			if (Complete != null)
				Complete(this);
		}

		protected override void AddFields(List<IHttpField> fields)
		{
			fields.Add(new HttpVariable("batch", JsonWriter.Serialize(_items)));
		}
	}
}
