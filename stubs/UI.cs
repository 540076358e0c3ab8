// Stand-in for UnityEngine.UI and UnityEngine.SocialPlatforms: plain data holders, nothing is drawn.
namespace UnityEngine.UI {
    public class Text : Behaviour {
        public string text = "";
    }

    public class ScrollRect : Behaviour {
        public Scrollbar verticalScrollbar;
    }

    public class Scrollbar : Behaviour {
        public float value;
    }
}

namespace UnityEngine.SocialPlatforms {
    // The scripts only import this namespace.
    public interface ISocialPlatform {
    }
}
