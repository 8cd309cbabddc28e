using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using System;
using System.Collections; // Used for Generic types.
using UnityEngine.EventSystems;
using System.Runtime.Serialization.Formatters.Binary;

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Purchase passed to a custom processor. The processor reports the outcome by calling
	/// RecordResolution with a PurchaseResolutionType value.
	/// </summary>
	public interface ICustomInAppPurchase
	{
		// Gets the product ID of the selected product.
		string ProductId { get; }

		// Records the resolution of a purchase.
		void RecordResolution(PurchaseResolutionType resolution);
	}

	/// <summary>
	/// The single entry point for purchases when a custom processor is used instead of the default
	/// one.
	/// </summary>
	public interface ICustomInAppPurchaseProcessor
	{
		// Processes a custom in-app purchase.
		void ProcessInAppPurchase(ICustomInAppPurchase purchase);
	}

	/// <summary>
	/// Implemented when purchases go through the default processor. IsValidPurchase lets it turn
	/// down product IDs before a purchase completes.
	/// </summary>
	public interface IDefaultInAppPurchaseProcessor
	{
		// The Android public key used by the default IAP processor to verify the
		// signature of the purchase request.
		string AndroidPublicKey { get; }

		// Processes a completed in-app purchase.
		void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

		// Verifies the product Id is part of the in-app purchase request.
		bool IsValidPurchase(string sku);
	}

	/// <summary>
	/// Passed to ProcessCompletedInAppPurchase. FinishPurchase is called once the purchase has been
	/// handled.
	/// </summary>
	public interface IInAppPurchaseResult
	{
		// Gets the product ID of the selected product.
		string ProductId { get; }

		// Finishes a successful purchase.
		void FinishPurchase();
	}


	// Represent type of resolution for a custom in the ResolutionReceiver.
	public enum PurchaseResolutionType
	{
		/// <summary>
		/// Failure is listed first, so it is the enum's default value of 0.
		/// </summary>
		Failure,
		Success,
		Cancelled,
		InvalidProduct
	}
}

namespace GoogleMobileAds.Common
{
	// This interface provides generic functionality for managing a NativeExpressAdView.
	// It provides an abstraction for initiating native express ad requests and listening for
	// events throughout the ad's lifecycle.
	internal interface INativeExpressAdClient
	{
		// Raised when an ad is loaded from the server.
		event EventHandler<EventArgs> OnAdLoaded;

		// Raised when an ad could not loaded from the server.
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		// Raised when the ad is opened.
		event EventHandler<EventArgs> OnAdOpening;

		// Raised when the ad is closed.
		event EventHandler<EventArgs> OnAdClosed;

		// Raised when the ad is in the process of leaving the application (such as
		// opening Google Play).
		event EventHandler<EventArgs> OnAdLeavingApplication;


		// Creates a NativeExpressAdView with the specified AdSize. With this method, the ad will be
		// initialized to the bottom of the screen with portrait-mode screen dimensions
		void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

		// Creates a NativeExpressAdView with the specified AdSize, the x and y coordinates. With this
		// method, the ad will be initialized to the coordinates provided.
		void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

		// Initiates a Native Express request with an optional AdRequest.
		void LoadAd(AdRequest request);

		// Shows a loaded NativeExpressAdView on the screen.
		void ShowNativeExpressAdView();

		// Hides a NativeExpressAdView from the screen.
		void HideNativeExpressAdView();

		// Destroys the Native Express and releases all held resources.
		void DestroyNativeExpressAdView();
	}
}
