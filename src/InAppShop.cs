/*
 * Connects the scene to Unity IAP as the store listener. The controller and extension provider are
 * static, so Start initializes purchasing only while they are unset. OnInitialized stores both,
 * and IsInitialized requires both. Until then BuyProductID and RestorePurchases return without
 * acting. ProcessPurchase saves the "buyinapp" flag for "unlock01" and switches the Buy Now canvas
 * to world space.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class InAppShop : MonoBehaviour, IStoreListener {

	public string[] itemlist = {"gem_pack"};
	public string selectid = "";
	/// <summary>
	/// Static, so a later instance of this component reuses the controller set through an earlier
	/// one.
	/// </summary>
	private static IStoreController m_StoreController;
	private static IExtensionProvider m_StoreExtensionProvider;
	public static bool freemode = true;
	public Text reportText;
	public bool adsCanshow;
	public bool connection;
	public static float delayads;
	public static string backScene = "";
	public Text showdelay;
	public float connectcount = 3;
	public bool checkadsrecv = false;
		/// <summary>
		/// Must run as a coroutine because it yields on the request. It reports success or failure
		/// through both action and the connection field.
		/// </summary>
		private System.Collections.IEnumerator checkInternetConnection(System.Action<bool> action){
		WWW www = new WWW("http://google.com");
		Debug.Log("connect to Google");
			yield return www;
			if (www.error != null) {        
				action(false);        
				connection = false;
			Debug.Log("connection false");        
			} else {            
				action(true);        
				connection = true;
			Debug.Log("connection true");        
			}  
	}
			// Update is called once per frame
	void Update () {
	}
	
	// Use this for initialization
	void Start () {
		if (m_StoreController == null) {
				InitializePurchasing(); 
		}
	}

	public void InitializePurchasing() 
	{
		if (IsInitialized())
	 	{
			return;
		}
		
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		// Only unlock01 is registered with the builder.
		builder.AddProduct("unlock01", ProductType.NonConsumable);

		UnityPurchasing.Initialize(this, builder);
	}
	
	private bool IsInitialized()
	{
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}
	
	
	public void BuyProductID(string productId)
	{
		if (IsInitialized())
		{

			Product product = m_StoreController.products.WithID(productId);
			
			// Unknown ids and products the store marks unavailable are dropped without any
			// message.
			if (product != null && product.availableToPurchase) {
				
				m_StoreController.InitiatePurchase(product);
			} else {
			}
		}
		else {
		}
	}
	
	public void RestorePurchases()
	{
		
		if (!IsInitialized())
		{
			return;
		}
		
		// Restore is attempted only on iOS and macOS players, and the result callback does
		// nothing.
		if (Application.platform == RuntimePlatform.IPhonePlayer || 
		    Application.platform == RuntimePlatform.OSXPlayer)
		{
			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			apple.RestoreTransactions((result) => {
			});
		}
		else {
		}
	}
	
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
	}
	
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) 
	{
		// The Find calls need "reportinapp" and "Buy Now" in the loaded scene; otherwise they
		// throw before the method reaches its return.
		if (args.purchasedProduct.definition.id == "unlock01")
		{
			GameObject.Find("reportinapp").GetComponent<Text>().text = "buyinappok save to pref";
			PlayerPrefs.SetString("buyinapp","ok");
			GameObject.Find("Buy Now").GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
		}

		if (args.purchasedProduct.definition.id == "gem_pack")
		{
		}
		
		if (args.purchasedProduct.definition.id == "infinity_gem")
		{
		}

		// Tells Unity IAP the purchase is finished for any product id, whether or not a branch
		// above handled it.
		return PurchaseProcessingResult.Complete;

	}
	
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) 
	{
	}

	private static System.Action<bool> bs;
}
