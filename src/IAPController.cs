/*
 * Declares a callback type that takes one integer payment value.
 */
using UnityEngine;

public delegate void DDPaymentHandler(int value);
