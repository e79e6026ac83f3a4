/*
 * Static bridge: ShowPayment forwards a payment request and its callback listener to the handler
 * stored in payment, and does nothing while none is set.
 */
using UnityEngine;
public class BridgePaymentWinphone
{
	public static IBridgePaymentWinphoneListener payment;
	public static void ShowPayment (IBridgePaymentUnityListener bridgePayment)
	{
		if (payment != null) {
			payment.ShowPayment (bridgePayment);
		}
	}
	public interface IBridgePaymentUnityListener
	{
		void SuccesPayment (int value);
	}
	public interface IBridgePaymentWinphoneListener
	{
		void ShowPayment (IBridgePaymentUnityListener bridgePayment);
	}
}
