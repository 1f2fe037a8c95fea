// A plain stand-in for Unity's engine, not the engine: the UI parts the scripts use, of which only
// enabled is read or set. Clicks are wired by the host.
namespace UnityEngine.UI
{
    public class Button : Behaviour { }

    public class Text : Behaviour { }

    public class Image : Behaviour { }
}
