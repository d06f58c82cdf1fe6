// Stand-ins for the engine's inspector attributes; only SerializeField means anything here (to the engine's copier).
using System;

namespace UnityEngine {
	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) { }
	}

	public class TooltipAttribute : Attribute {
		public TooltipAttribute(string tooltip) { }
	}

	public class TextAreaAttribute : Attribute {
		public TextAreaAttribute(int minLines, int maxLines) { }
	}

	public class SerializeField : Attribute {
	}

	public class RequireComponent : Attribute {
		public RequireComponent(Type requiredComponent) { }
	}
}
