/*
 * Unity component base exposing a PropertyDataSource that GameObject-based Properties look up.
 */
using UnityEngine;

namespace Dalrovik.Guts.Properties
{
    public abstract class PropertyDataSourceComponent : MonoBehaviour
    {
        public abstract PropertyDataSource DataSource { get; }
    }
}
