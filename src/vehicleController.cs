/*
 * An empty component: it adds no fields or methods of its own.
 */
using UnityEngine;

public class vehicleController : MonoBehaviour {

}
