/*
 * Stores a Type given at construction and exposes it read-only through Type.
 */
using System;
using UnityEngine;

namespace Dalrovik.Guts {
    public class ClassAttribute : PropertyAttribute {
        private Type type;

        public ClassAttribute(Type type) {
            this.type = type;
        }

        public Type Type  {
            get { return type; }
        }
    }
}
