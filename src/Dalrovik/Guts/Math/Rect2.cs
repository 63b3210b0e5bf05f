namespace Dalrovik.Guts.Math
{
    using Dalrovik.Guts.Serialization;

    // The serialization tags TypeDatabase maps; nothing in the project makes or reads these yet.

    [SerializationTag("_gR2")]
    public class Rect2
    {
    }

    [SerializationTag("_gR2i")]
    public class Rect2i
    {
    }

    [SerializationTag("_gV2i")]
    public class Vector2i
    {
    }
}
