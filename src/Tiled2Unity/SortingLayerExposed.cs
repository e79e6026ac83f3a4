/*
 * Empty component in the Tiled2Unity namespace; it declares no members.
 */
using UnityEngine;

namespace Tiled2Unity
{
    public class SortingLayerExposed : MonoBehaviour
    {

    }
}
