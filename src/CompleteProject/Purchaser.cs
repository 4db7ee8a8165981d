using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;



namespace CompleteProject
{
    // Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
    
    public class Purchaser : MonoBehaviour, IStoreListener
    {

		public GameObject text;
		private Text txt;

        /// <summary>
        /// Static so the controller survives scene reloads; Start only starts initialization while
        /// this is still null.
        /// </summary>
        private static IStoreController m_StoreController;          // The Unity Purchasing system.
        private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

        // Google Play Store-specific product identifier for the non-consumable product.
        private static string kProductNameGooglePlayNonConsumable = "unlock01";


		/// <summary>
		/// Static and not persisted here, so it resets to false each time the app process starts.
		/// </summary>
		public static bool buyInApp = false;
		public static bool checkComplete = false;

        private void addText(string t)
        {
			// The guard turns logging into a no-op when no Text component was found; every call
			// appends a line, so the text keeps growing.
			if (txt != null) txt.text = txt.text + t + "\r\n";
        }

        public void Clicked()
        {
			SceneManager.LoadScene ("Logo Scene");
        }

		/// <summary>
		/// On a failed request the scene change is requested before the callback runs, and the
		/// callback gets false.
		/// </summary>
		IEnumerator checkInternetConnection(Action<bool> action){
			
			WWW www = new WWW("http://google.com");
			yield return www;
			if (www.error != null) {
				SceneManager.LoadScene ("Logo Scene");
				action (false);
			} else {
				action (true);
			}
		}

        void Start()
        {
			txt = text.GetComponent<Text>();
			addText( "Start()" );
            // If we haven't set up the Unity Purchasing reference
            if (m_StoreController == null)
            {
                // Begin to configure our connection to Purchasing
                InitializePurchasing();
            }

        }

        public void InitializePurchasing()
        {
			addText( "InitializePurchasing()" );
            // If we have already connected to Purchasing ...
            if (IsInitialized())
            {
                // ... we are done here.
                return;
            }

            // Create a builder, first passing in a suite of Unity provided stores.
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            // Add a product to sell / restore by way of its identifier, associating the general identifier
            // with its store-specific identifiers.
			builder.AddProduct(kProductIDNonConsumable, ProductType.NonConsumable, new IDs(){
                    { kProductNameGooglePlayNonConsumable, GooglePlay.Name },
                });

            // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
            // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
            UnityPurchasing.Initialize(this, builder);
			addText( "InitializePurchasing() > end" );

			// The result is ignored: the callback only logs, whatever isConnected holds.
			StartCoroutine (checkInternetConnection ((bool isConnected) => {
				print("Internet Checking");
				addText( "Internet Checking" );
			}));

        }


        /// <summary>
        /// Also logs on each call, so every purchase and restore attempt adds a line.
        /// </summary>
        private bool IsInitialized()
        {
			addText( "IsInitialized() > end" );
            // Only say we are initialized if both the Purchasing references are set.
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }



        public void BuyNonConsumable()
        {
			
            // Buy the non-consumable product using its general identifier. Expect a response either 
            // through ProcessPurchase or OnPurchaseFailed asynchronously.
            BuyProductID(kProductIDNonConsumable);
        }

        void BuyProductID(string productId)
        {
            // Any exception from the lookup or InitiatePurchase is only logged; the caller gets no
            // signal.
            try
            {
                // If Purchasing has been initialized ...
                if (IsInitialized())
                {

                    // ... look up the Product reference with the general product identifier and the Purchasing 
                    // system's products collection.
                    Product product = m_StoreController.products.WithID(productId);

                    // If the look up found a product for this device's store and that product is ready to be sold ... 
                    if (product != null && product.availableToPurchase)
                    {
                        Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
                        m_StoreController.InitiatePurchase(product);
                    }
                    // Otherwise ...
                    else
                    {
                        Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                    }
                }
                // Otherwise ...
                else
                {
                    // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
                                    // retrying initiailization.
                    Debug.Log("BuyProductID FAIL. Not initialized.");
                }
            }
            catch (Exception e)
            {
                Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
            }
        }


        // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
        // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
        public void RestorePurchases()
        {
			
			addText( "RestorePurchases()" );
            // If Purchasing has not yet been set up ...
            if (!IsInitialized())
            {
                // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
                Debug.Log("RestorePurchases FAIL. Not initialized.");
				addText( "RestorePurchases FAIL. Not initialized." );
                return;
            }

            // If we are running on an Apple device ... 
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                // ... begin restoring purchases
                Debug.Log("RestorePurchases started ...");
				addText( "RestorePurchases started ..." );

                // Fetch the Apple store-specific subsystem.
                var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

                // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
                // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
				apple.RestoreTransactions((result) =>
				{
					Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
					addText("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
				});
            }
            // Otherwise ...
            else
            {
                // We are not running on an Apple device. No work is necessary to restore purchases.
                Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
				addText( "RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform );
            }

        }
        //  
        // --- IStoreListener
        //

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {

            // Purchasing has succeeded initializing. Collect our Purchasing references.
            Debug.Log("OnInitialized: PASS");
			addText( "OnInitialized: PASS" );
			// Set only on success; the failure path leaves it false.
			checkComplete = true;

			// A non-additive LoadScene takes effect at a later frame, so the reference assignments
			// below still run in this call.
			SceneManager.LoadScene ("Logo Scene");
			addText( "------------- Load Scene -----------------" );

            // Overall Purchasing system, configured with products for this application.
            m_StoreController = controller;
            // Store specific subsystem, for accessing device-specific store features.
            m_StoreExtensionProvider = extensions;
        }


        /// <summary>
        /// Both init outcomes lead to "Logo Scene", so the splash never waits on the store.
        /// </summary>
        public void OnInitializeFailed(InitializationFailureReason error)
        {
            // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
            Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
			addText( "OnInitializeFailed InitializationFailureReason:" + error );

			SceneManager.LoadScene ("Logo Scene");
			addText( "------------- Load Scene -----------------" );
        }

        //  
        // Your product lineup.
        //
        // Unique identifier for the non-consumable product.
        private static string kProductIDNonConsumable = "UNLOCK";


        //  
        // --- IStoreListener
        //

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {

			addText( "PurchaseProcessingResult" );

            // The non-consumable item.
            if (String.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable, StringComparison.Ordinal))
            {
				buyInApp = true;
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            }
            // Or ... an unknown product has been purchased by this user.
            else
            {
                Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
            }

            // We return Complete, informing IAP that the processing on our side is done and the transaction can be closed.
            return PurchaseProcessingResult.Complete;
        }


        // Unity IAP's notification that a purchase has failed.
        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            // Logs the store-specific id, unlike the other messages, which use definition.id.
            Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
        }
    }
}
