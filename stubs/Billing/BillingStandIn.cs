// Stand-in for the platform billing service behind BridgePaymentWinphone (the store's payment
// sheet). No purchase can be made here: every payment is answered unpaid, so SuccesPayment is
// never called. Only a test's own call to AnswerPaid makes it answer paid.

/// <summary>
/// Billing stand-in that the start registers as BridgePaymentWinphone.payment.
/// </summary>
public class BillingStandIn : BridgePaymentWinphone.IBridgePaymentWinphoneListener
{
	/// <summary>How many payments were asked for.</summary>
	public int asked;

	/// <summary>The listener of the last payment asked for.</summary>
	public BridgePaymentWinphone.IBridgePaymentUnityListener lastListener;

	public void ShowPayment(BridgePaymentWinphone.IBridgePaymentUnityListener bridgePayment)
	{
		asked++;
		lastListener = bridgePayment;
	}

	/// <summary>
	/// For tests only: answers the last payment as paid with the given value.
	/// </summary>
	public void AnswerPaid(int value)
	{
		lastListener.SuccesPayment(value);
	}
}
