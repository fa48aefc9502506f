/*
 * Settings for a tutorial sub-stage, filled by JsonFx from JSON whose keys are set by the JsonName
 * attributes. The setters are private, so only the deserializer fills them. TutorialModel reads
 * one instance from Tutorial/common as settings shared by all stages.
 */
using System.Collections.Generic;
using JsonFx.Json;
using Evtedor.Common;
using Evtedor.Tutorial.Helpers;

namespace Evtedor.Tutorial
{
	public class TutorialSubStage
	{
		[JsonName("name")]
		public string Name { get; private set; }

		[JsonName("lockButtons")]
		public Dictionary<string, bool> LockButtons { get; private set; }

		[JsonName("messages")]
		public Dictionary<string, string> Messages { get; private set; }

		[JsonName("closeMessages")]
		public List<string> CloseMessages { get; private set; }

		[JsonName("skipActions")]
		public Dictionary<string, string> SkipActions { get; private set; }

		/// <summary>
		/// Button names map to ArrowTarget values rather than plain strings.
		/// </summary>
		[JsonName("highlightButtons")]
		public Dictionary<string, ArrowTarget> HighlightButtons { get; private set; }

		[JsonName("unhighlightButtons")]
		public List<string> UnhighlightButtons { get; private set; }

		[JsonName("startAction")]
		public Dictionary<string, string> StartAction { get; private set; }

		[JsonName("additionalInfo")]
		public Dictionary<string, string> AdditionalInfo { get; private set; }
	}
}
