/*
 * Marker attribute with no data, built on Unity's PropertyAttribute.
 */
using UnityEngine;

namespace Dalrovik.Guts {
    public class ReadOnlyAttribute : PropertyAttribute {
    }
}
