/*
 * A memberless PropertyAttribute that serves only as a marker on fields.
 */
using UnityEngine;

namespace Light2D {
    public class ReadOnlyAttribute : PropertyAttribute {}
}
