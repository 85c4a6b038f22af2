/*
 * Runs the shop and after-game offer scenes through the Scene and Host helpers. Each test builds a
 * scene and wires components by hand, as the inspector would. It then taps buttons, runs frames or
 * seconds, and checks PlayerPrefs keys, renderer and enabled flags, positions and the last sound
 * played. PlayerPrefs and TempValue are static, so each test starts with Open, Offer or
 * Scene.Reset before adding its own objects. Open seeds the corn and builds the nested Shop. Good
 * hangs each shelf item off that shop's note. OfferGUI builds the offer panel on its own, without
 * a shop.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	// The shop scene's part: GUI camera, goods and gold-page cameras, the two dialogs with their buttons, the note, bar.
	class Shop
	{
		/// <summary>
		/// Both come from ScrollCamera. The more and back buttons swap which one is enabled, and
		/// the tests read shareCam enabled with goodsCam disabled as the gold page being open.
		/// </summary>
		public Camera goodsCam, shareCam;
		/// <summary>
		/// The dialogs are parked at z -270 once built. The tests read dialog's z of -270 as "no
		/// dialog open", both after a purchase and after a refused tap.
		/// </summary>
		public GameObject dialog, showDialog, notePay, noteMore, background;
		public PriceNum notePrice;
		public Audio audio;
		public BtnBuy_shop buy;
		/// <summary>
		/// purchase and equip share one type and differ only in their tag, "PurchaseBtn" or
		/// "EquipBtn". The forever-goods test tells which one a tapped good shows from their
		/// renderers.
		/// </summary>
		public BtnBuyForever_shop purchase, equip;
		public BtnMore_shop1 more;
		public BtnBack_shop1 back1;

		public Shop()
		{
			Scene.MakeCamera();
			audio = Scene.MakeAudio();
			goodsCam = ScrollCamera("GoodsCamera");
			goodsCam.gameObject.AddComponent<AndroidIAP>();
			// Only the goods camera carries a tag of its own; the gold-page camera keeps Unity's
			// default "Untagged" tag.
			shareCam = ScrollCamera("Untagged");
			background = Scene.Make("background");
			// BuyAndEquipForeverGoods finds this object by its "Showcase" tag to attach the
			// CarShowcase.
			Scene.Make("Showcase", "Showcase").transform.position = new Vector3(10, 0, 0);
			// BuyCornWithMoney checks this object's renderer after tapping a good priced in money.
			Scene.Make("RMB");
			dialog = Scene.Make("GoodsDialogue", "GoodsDialogue");
			// Positions are local to the dialog, so buy and cancel move with it when it is parked
			// at z -270.
			buy = Btn<BtnBuy_shop>(-4, -3, dialog);
			Btn<BtnCancel_shop>(-2, -3, dialog);
			dialog.transform.position = new Vector3(-25, -20, -270);
			showDialog = Scene.Make("ShowGoodsDialogue", "ShowGoodsDialogue");
			purchase = Btn<BtnBuyForever_shop>(2, -3, showDialog, "PurchaseBtn");
			equip = Btn<BtnBuyForever_shop>(4, -3, showDialog, "EquipBtn");
			showDialog.transform.position = new Vector3(-25, -50, -270);
			Transform note = Scene.Make("note").transform;
			notePay = Scene.Make("pay", null, note);
			noteMore = Scene.Make("more", null, note);
			Scene.Make("equip", null, note).AddComponent<note_equip>();
			notePrice = Scene.MakeNumbers<PriceNum>("notePrice", null, note);
			more = Btn<BtnMore_shop1>(0, 1);
			// more and back1 get the same cameras and background, because either one may have to
			// swap the cameras and restore the background.
			more.goods_camera = goodsCam; more.share_camera = shareCam; more.background_classes = background;
			back1 = Btn<BtnBack_shop1>(2, 1);
			back1.goods_camera = goodsCam; back1.share_camera = shareCam; back1.background_classes = background;
			// All three dialog buttons hold the more button. In BuyWithCorn a buy tap with 50 corn
			// for a 100-corn prop ends with the gold page open (shareCam enabled).
			buy.GetMore = purchase.GetMore = equip.GetMore = more.gameObject;
		}

		/// <summary>
		/// TouchMove scrolls the camera it sits on. In BrowseShop a 200-pixel drag up moves the
		/// goods camera from y -20 to -21.2.
		/// </summary>
		static Camera ScrollCamera(string tag)
		{
			Camera cam = Scene.MakeCamera(tag);
			cam.gameObject.AddComponent<TouchMove>().ScrollView = cam;
			return cam;
		}
	}

	/// <summary>
	/// Both TempValue flags are static and would otherwise carry over from an earlier test.
	/// staticShopView stops the list from scrolling, and gameover_to_shop marks arriving from the
	/// offer.
	/// </summary>
	static Shop Open(int corn)
	{
		Scene.Reset();
		TempValue.staticShopView = TempValue.gameover_to_shop = false;
		PlayerPrefs.SetInt("CornScore", corn);
		return new Shop();
	}

	/// <summary>
	/// A key never written reads as 0, so Prefs("Car3") gives 0 for a car not owned.
	/// </summary>
	static int[] Prefs(params string[] keys) { return keys.Select(k => PlayerPrefs.GetInt(k, 0)).ToArray(); }

	/// <summary>
	/// Gives the name of the clip last played as a one-shot on the shop's audio source.
	/// </summary>
	static string Played(Shop s) { return s.audio.audio.lastOneShot.name; }

	/// <summary>
	/// The button's name is its type name. With a parent, (x, y) is local to it; otherwise it is
	/// set as the button's own local position with no parent.
	/// </summary>
	static T Btn<T>(float x, float y, GameObject parent = null, string tag = null) where T : Component
	{
		T btn = Scene.MakeButton<T>(typeof(T).Name, tag);
		if (parent) btn.transform.parent = parent.transform;
		btn.transform.localPosition = new Vector3(x, y, 0);
		return btn;
	}

	// A good on the shelf (y = 3) with its price tag, wired to the shop's note as the inspector does.
	static T Good<T>(Shop s, string name, int price, float x) where T : BtnGoodsBase
	{
		T good = Btn<T>(x, 3);
		good.good_name = name;
		// The price tag is a child named after the good, for example "Prop_CornPrice", and its
		// PriceTag holds the price. BuyWithCorn checks that a maxed skill hides this object.
		good.good_price = Scene.Make(name + "Price", null, good.transform);
		good.good_price.AddComponent<PriceTag>().good_price = price;
		Scene.MakeNumbers<PriceNum>("priceNum", null, good.good_price.transform);
		good.button_up = Scene.Make("button_up");
		good.note_price = s.notePrice.gameObject; good.note_pay = s.notePay; good.note_more = s.noteMore;
		// These three fields exist only on some BtnGoodsBase subclasses. GetField returns null
		// when the field is absent, and the ?. then skips SetValue, so one helper serves every
		// goods type.
		typeof(T).GetField("goods_note")?.SetValue(good, Scene.Make("goodsNote"));
		typeof(T).GetField("note_position")?.SetValue(good, good.button_up);
		typeof(T).GetField("CurrentObjectTag")?.SetValue(good, Scene.Make("current"));
		return good;
	}

	// J14: the corn tags show the bank, a tab moves the goods camera and swaps the background, the gold page opens
	// and its back button returns, tips change, a drag scrolls the list, the back button loads "menu".
	[Fact]
	public void BrowseShop()
	{
		Shop s = Open(1234);
		CornScore corn = Scene.Make("CornScore").AddComponent<CornScore>();
		corn.CornScoreTag = new[] { Scene.MakeNumbers<PriceNum>("c0").gameObject, Scene.MakeNumbers<PriceNum>("c1").gameObject };
		ShoppingTip tip = Scene.Make("tip").AddComponent<ShoppingTip>();
		tip.textrue = Scene.Make("tipText").AddComponent<tk2dTextMesh>();
		tip.tips = new[] { "tip1", "tip2" };
		BtnVehicle vehicle = Btn<BtnVehicle>(-4, 1);
		vehicle.goods_camera = s.goodsCam; vehicle.background_classes = s.background;
		vehicle.nextbackground = (Texture)Resources.Load("background2");
		BtnBack_shop back = Btn<BtnBack_shop>(4, 1);
		Host.Frame();
		// After one frame the second corn tag shows the seeded 1234. After the pref changes to 77,
		// the first tag shows 77, so the tags follow the pref from frame to frame.
		Assert.Equal(1234, corn.CornScoreTag[1].GetComponentInChildren<PriceNum>().number);
		PlayerPrefs.SetInt("CornScore", 77);
		Host.Frame();
		Assert.Equal(77, corn.CornScoreTag[0].GetComponentInChildren<PriceNum>().number);

		// A tab tap moves the goods camera to z -150, puts background2 on the background's
		// material and plays the menu button sound.
		Scene.Tap(vehicle.gameObject);
		Assert.Equal(-150f, s.goodsCam.transform.position.z);
		Assert.Same(vehicle.nextbackground, s.background.renderer.material.mainTexture);
		Assert.Equal("ui_menu_button_01", Played(s));

		Scene.Tap(s.more.gameObject);
		Assert.True(s.shareCam.enabled && !s.goodsCam.enabled);
		Scene.Tap(s.back1.gameObject);
		Assert.True(s.goodsCam.enabled && !s.shareCam.enabled);
		// Coming back from the gold page leaves the goods camera at y -20, the start point the
		// drag loop below measures from.
		Assert.Equal(-20f, s.goodsCam.transform.position.y, 3);

		// Seven seconds are enough for the tip text to change to one of the two listed tips.
		Host.Run(7f);
		Assert.Contains(tip.textrue.text, tip.tips);
		foreach (bool dialog in new[] { true, false })	// a drag up the list scrolls it, not while a dialog holds the view
		{
			TempValue.staticShopView = dialog;
			// The pointer goes down at y 100 and moves to y 300 at the screen's centre. With
			// staticShopView false, the camera ends at y -21.2.
			Host.PointerDown(new Vector3(Screen.width / 2, 100, 0));
			Host.Frame();
			Host.PointerMove(new Vector3(Screen.width / 2, 300, 0));
			Host.Frame();
			Assert.Equal(dialog ? -20f : -21.2f, s.goodsCam.transform.position.y, 3);
			// Releasing and running a frame each round means the next drag does not start with the
			// pointer still held.
			Host.PointerUp();
			Host.Frame();
		}
		Scene.Tap(back.gameObject);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	// J15 (and issue 7's refusals): a prop, a skill's last level (no more after) and a props package bought with corn,
	// the note blocking the shop while open; too little corn opens the gold page; a prop at 99, or a props package
	// holding one, only shows the limit tag for 2.5 s.
	[Fact]
	public void BuyWithCorn()
	{
		// 1000 corn covers the prop (100), the skill's fifth level (500) and the package (350),
		// leaving 50. That 50 is too little for the last prop tap.
		Shop s = Open(1000);
		BtnGoodsConsum prop = Good<BtnGoodsConsum>(s, "Prop_Corn", 100, -6);
		prop.goods_Num = Scene.MakeNumbers("count").gameObject;
		prop.FadeGoodsNumTag = new GameObject[0];
		// The limit tag waits at x -6. The refusals below slide it to x 0 and, after 3 s, back to
		// -6.
		GameObject limit = prop.LimitTag = Scene.Make("limit");
		limit.transform.position = new Vector3(-6, -1.5f, 0);
		limit.AddComponent<LimitTagView>();
		BtnGoodsSkills skill = Good<BtnGoodsSkills>(s, "Skill_Jump", 0, -4);
		// The good's tag price is 0, and the cost comes from skillsPrice by the current level. At
		// level 4 it is skillsPrice[4] = 500, which takes 900 to 400.
		skill.skillsPrice = new[] { 100, 200, 300, 400, 500 };
		PlayerPrefs.SetInt("Skill_Jump", 4);
		BtnGoodsPackage pack = Good<BtnGoodsPackage>(s, "Package_Props", 350, -2);
		pack.goodslist = new[] { "Prop_Corn", "Prop_Light" };
		pack.goodsnum = new[] { 5, 3 };
		pack.PackageLimit = limit;
		// The blocker's layer: open, it lies between the list (z 0) and the dialog (z -2.3); closed, behind the camera.
		Transform layer = Scene.Make("touchLayer").transform;
		// The layer is at z -6, so a blocker local z of 5 puts it at -1 (open) and -10 puts it at
		// -16 (closed).
		layer.position = new Vector3(0, 0, -6);
		TouchCollider blocker = Scene.Make("blocker", null, layer).AddComponent<TouchCollider>();
		blocker.gameObject.AddComponent<BoxCollider>().size = new Vector3(40, 20, 0);
		blocker.LimitView = limit;
		Host.Frame();

		Scene.Tap(prop.gameObject);
		Assert.True(s.notePay.renderer.enabled && !s.noteMore.renderer.enabled);
		Assert.Equal(5f, blocker.transform.localPosition.z);
		// This tap lands while the prop's note holds the shop. The buy that follows still charges
		// only the prop's 100 and adds one Prop_Corn.
		Scene.Tap(skill.gameObject);
		Scene.Tap(s.buy.gameObject);
		Assert.Equal(new[] { 1, 900 }, Prefs("Prop_Corn", "CornScore"));
		Assert.Equal(1, prop.goods_Num.GetComponent<Numbers>().number);
		Assert.Equal("ui_purchasing_success", Played(s));
		Assert.Equal(-270f, s.dialog.transform.position.z);
		Assert.Equal(-10f, blocker.transform.localPosition.z);

		// This buys level 5, the last one: 900 - 500 = 400. After that the price tag is hidden,
		// and a further tap opens no dialog.
		Scene.Tap(skill.gameObject);
		Scene.Tap(s.buy.gameObject);
		Assert.Equal(new[] { 5, 400 }, Prefs("Skill_Jump", "CornScore"));
		Assert.False(skill.good_price.activeSelf);
		Scene.Tap(skill.gameObject);
		Assert.Equal(-270f, s.dialog.transform.position.z);

		// The package adds its goodsnum to each listed prop: Prop_Corn 1 + 5 = 6, Prop_Light 0 + 3
		// = 3, and corn 400 - 350 = 50.
		Scene.Tap(pack.gameObject);
		Scene.Tap(s.buy.gameObject);
		Assert.Equal(new[] { 6, 3, 50 }, Prefs("Prop_Corn", "Prop_Light", "CornScore"));

		// With 50 corn against a 100 price, the "more" note shows instead of "pay". Buy then
		// charges nothing and opens the gold page.
		Scene.Tap(prop.gameObject);
		Assert.True(s.noteMore.renderer.enabled && !s.notePay.renderer.enabled);
		Scene.Tap(s.buy.gameObject);
		Assert.Equal(new[] { 6, 50 }, Prefs("Prop_Corn", "CornScore"));
		Assert.True(s.shareCam.enabled && !s.goodsCam.enabled);

		// At 99 props, both the prop and the package holding Prop_Corn are refused. Only the limit
		// tag shows, for 2.5 s, which the 3 s run outlasts, and corn stays 50.
		PlayerPrefs.SetInt("Prop_Corn", 99);
		foreach (BtnGoodsBase good in new BtnGoodsBase[] { prop, pack })
		{
			Scene.Tap(good.gameObject);
			Assert.Equal(0f, limit.transform.position.x, 3);
			Assert.Equal(-270f, s.dialog.transform.position.z);
			Host.Run(3f);
			Assert.Equal(-6f, limit.transform.position.x);
		}
		Assert.Equal(50, Prefs("CornScore")[0]);
	}

	// J16: a car and wheels bought with corn are equipped (the car counted, previewed and shot, its headlight mask
	// shown), an owned driver is equipped with the equip button.
	[Fact]
	public void BuyAndEquipForeverGoods()
	{
		Shop s = Open(2000);
		CarShowcase show = GameObject.FindWithTag("Showcase").AddComponent<CarShowcase>();
		GameObject body = Scene.Make("body"), dis = Scene.Make("dis");
		foreach (string tag in new[] { "Driver", "CarWheelB", "CarWheelF" }) Scene.Make(tag, tag, body.transform);
		Scene.Make("text", null, dis.transform).AddComponent<tk2dTextMesh>().gameObject.AddComponent<DiscriptionInCase>();
		// The car's objectDemo of 7 indexes the 8 bodies. The previewed body clone appears on the
		// tap and is gone after the purchase.
		show.prefab_body = Enumerable.Repeat(body, 8).ToArray();
		show.prefab_dis = Enumerable.Repeat(dis, 13).ToArray();
		show.image_driver = new Texture2D[2]; show.image_wheels = new Texture2D[4];
		// Both arrays hold "fast driver" at index 1. The owned driver, with objectType and
		// objectDemo 1, shows it in the description clone.
		show.property_driver = show.property_wheels = new[] { "", "fast driver", "", "" };
		HeadlightMask mask = Btn<HeadlightMask>(50, 50);
		BtnGoodsForever car = Good<BtnGoodsForever>(s, "Car7", 500, -6);
		BtnGoodsForever driver = Good<BtnGoodsForever>(s, "Driver1", 800, -4);
		BtnGoodsForever wheels = Good<BtnGoodsForever>(s, "Wheels3", 300, -2);
		car.objectDemo = 7;
		driver.objectType = driver.objectDemo = 1;
		wheels.objectType = 2; wheels.objectDemo = 3;
		// Only the driver is owned, so its tap shows equip. The car and the wheels show purchase.
		PlayerPrefs.SetInt("Driver1", 1);
		Host.Frame();

		Scene.Tap(car.gameObject);
		Host.Frame();
		Assert.True(s.purchase.renderer.enabled && !s.equip.renderer.enabled && s.notePay.renderer.enabled);
		Assert.NotNull(GameObject.Find("body(Clone)"));
		Assert.Equal("shareShopShow.jpg", Application.capturedScreenshot);
		Scene.Tap(s.purchase.gameObject);
		Host.Frame();
		// 2000 - 500 = 1500. The bought car is counted in car_TotalNum, and CurrentCar takes its
		// objectDemo, 7.
		Assert.Equal(new[] { 1, 1, 7, 1500 }, Prefs("Car7", "car_TotalNum", "CurrentCar", "CornScore"));
		Assert.True(mask.renderer.enabled && car.CurrentObjectTag.renderer.enabled);
		Assert.Null(GameObject.Find("body(Clone)"));

		Scene.Tap(driver.gameObject);
		Host.Frame();
		Assert.True(s.equip.renderer.enabled && !s.purchase.renderer.enabled);
		Assert.Equal("fast driver", GameObject.Find("dis(Clone)").GetComponentInChildren<tk2dTextMesh>().text);
		Scene.Tap(s.equip.gameObject);
		Assert.Equal(1, Prefs("CurrentCharacter")[0]);
		Assert.Equal("ui_equip", Played(s));

		Scene.Tap(wheels.gameObject);
		Scene.Tap(s.purchase.gameObject);
		// 1500 - 300 = 1200. CurrentWheels takes the wheels' objectDemo 3, and car_TotalNum stays
		// 1, since the wheels are not a car.
		Assert.Equal(new[] { 3, 1200, 1 }, Prefs("CurrentWheels", "CornScore", "car_TotalNum"));
	}

	// J17: a corn pack tapped offline shows the connection-failed tag; online, Alipay's unpaid answer leaves the corn,
	// a paid one adds Gold01's 30000; a car priced in money, paid, is owned (key 1) without corn.
	[Fact]
	public void BuyCornWithMoney()
	{
		Shop s = Open(100);
		IAPViewController view = Scene.Make("IAPView", "IAPView").AddComponent<IAPViewController>();
		view.IAPSuccess = Scene.Make("success"); view.IAPCancel = Scene.Make("cancel");
		view.ConnectionFailed = Scene.Make("failed"); view.Contacting = Scene.Make("contacting");
		view.BtnCancel = Btn<BtnCancel_IAP>(50, 50).gameObject;
		BtnGoodsIAP pack = Good<BtnGoodsIAP>(s, "pack", 2, -6);
		pack.indexTag = 60;
		BtnGoodsForever car = Good<BtnGoodsForever>(s, "Car5", 4, -4);
		Host.Frame();

		// Offline, the pack tap shows the connection-failed tag and moves the IAP view to local z
		// 10.
		Application.internetReachability = NetworkReachability.NotReachable;
		Scene.Tap(pack.gameObject);
		Assert.True(view.ConnectionFailed.renderer.enabled);
		Assert.Equal(10f, view.transform.localPosition.z);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Scene.Tap(pack.gameObject);
		// Online but with the payment unanswered as paid, the corn stays at the seeded 100.
		Assert.Equal(100, Prefs("CornScore")[0]);
		UnityPlayerActivity.AlipayAnswersPaid = true;
		Scene.Tap(pack.gameObject);
		// A paid answer adds 30000: 100 + 30000 = 30100.
		Assert.Equal(30100, Prefs("CornScore")[0]);

		Scene.Tap(car.gameObject);
		Assert.True(GameObject.Find("RMB").renderer.enabled);
		Scene.Tap(s.purchase.gameObject);
		// The money-priced car is owned (Car5 = 1), and the corn stays 30100.
		Assert.Equal(new[] { 1, 30100 }, Prefs("Car5", "CornScore"));
		Assert.True(car.hasBuyed);
	}

	// J18 (English): a Facebook share pays 600 corn once a day: the native success grays it, a second share that day
	// is refused with a tag, and the next day's check clears the platform.
	[Fact]
	public void ShareForCorn()
	{
		// No shop is built here; the share needs only a camera, the callback object with its
		// platforms, the share view and the price tags.
		Scene.Reset();
		Scene.MakeCamera();
		IAPSuccessCallback callback = Scene.Make("IAPCallback").AddComponent<IAPSuccessCallback>();
		callback.SharePlatForm = Enumerable.Range(0, 8).Select(i => Scene.Make("plat" + i)).ToArray();
		ShareViewController view = Scene.Make("ShareView", null, callback.transform).AddComponent<ShareViewController>();
		view.ShareMoreThanOne = Scene.Make("moreThanOne");
		view.ShareSuccess = Scene.Make("success");
		BtnGoodsShare share = Btn<BtnGoodsShare>(0, 0);
		share.shareViewCon = view.gameObject;
		share.button_up = Scene.Make("button_up");
		LanguageController price = Scene.Make("price").AddComponent<LanguageController>();
		price.SharePlatform = 13;
		price.priceTagRMB = Scene.Make("rmb"); price.priceTagOther = Scene.Make("other");
		price.grayTagRMB = Scene.Make("grayRmb"); price.grayTagOther = Scene.Make("grayOther");
		Host.Frame();

		Scene.Tap(share.gameObject);
		// The success message with argument "1" is sent straight to the callback object after the
		// tap.
		callback.gameObject.SendMessage("ShareSuccess", "1");	// the native share's answer
		Host.Frame();
		// One share pays 600 corn and records shared, SharePlat_fb and today's day of year in
		// ShareTime.
		Assert.Equal(new[] { 600, 1, 1, DateTime.Now.DayOfYear }, Prefs("CornScore", "shared", "SharePlat_fb", "ShareTime"));
		Assert.True(view.ShareSuccess.renderer.enabled && price.grayTagOther.renderer.enabled && !price.priceTagOther.renderer.enabled);
		Assert.True(!callback.SharePlatForm[0].renderer.enabled && callback.SharePlatForm[1].renderer.enabled);
		Scene.Tap(share.gameObject);
		Assert.True(view.ShareMoreThanOne.renderer.enabled);

		// Moving ShareTime back one day makes the next frame delete SharePlat_fb. It is read with
		// a default of -1 to tell a deleted key from a stored 0.
		PlayerPrefs.SetInt("ShareTime", DateTime.Now.DayOfYear - 1);
		Host.Frame();
		Assert.Equal(-1, PlayerPrefs.GetInt("SharePlat_fb", -1));
		Assert.True(price.priceTagOther.renderer.enabled);
	}

	// The after-game offer: its GUI (shown at x = 7), a prop to offer (the only car is owned) or only the car (not
	// owned), the timer and buttons.
	static GoodPushGUI Offer(int playNum, int corn, bool car = false)
	{
		Scene.Reset();
		TempValue.isComeBackGameOverScene = false;
		PlayerPrefs.SetInt("PlayGame_Num", playNum);
		PlayerPrefs.SetInt("CornScore", corn);
		// Car3 is 0 only when the car is offered, so an owned car leaves the prop as the offer.
		PlayerPrefs.SetInt("Car3", car ? 0 : 1);
		GoodPushGUI push = OfferGUI(car);
		Host.Frame();
		Assert.Equal(0f, push.transform.localPosition.y);
		// Six games or fewer activate the gift panel, and more than six the paid push panel.
		// Exactly one of them is active.
		Assert.True(push.GUI_gift.activeSelf == playNum <= 6 && push.GUI_push.activeSelf == playNum > 6);
		return push;
	}

	static GoodPushGUI OfferGUI(bool car)
	{
		Scene.MakeCamera();
		GoodPushGUI push = Scene.Make("GoodPushGUI").AddComponent<GoodPushGUI>();
		Transform gui = push.transform;
		push.GUI_gift = Scene.Make("gift", null, gui);
		push.GUI_push = Scene.Make("push", null, gui);
		// With the car offered, the list holds only "car". Otherwise the prop, priced 100, comes
		// first.
		push.goods_name = car ? new[] { "car" } : new[] { "Prop_Corn", "car" };
		push.goods_price = car ? new[] { 0 } : new[] { 100, 0 };
		push.equipgoods_name = new[] { "Car3" };
		// The car costs 900. Bought at 70 % that is 630, which takes 1000 to 370 in
		// AfterGameOffer, and current_equips 3 becomes CurrentCar.
		push.equipgoods_price = new[] { 900 };
		push.current_equips = new[] { 3 };
		GameObject prop = Scene.Make("prop");
		Scene.Make("discription", null, prop.transform).AddComponent<tk2dTextMesh>();
		push.good_props = push.good_equip = new[] { prop };
		push.gift_type = new[] { Scene.Make("g0", null, gui), Scene.Make("g1", null, gui) };
		push.push_type = Enumerable.Range(0, 4).Select(i => Scene.Make("p" + i, null, gui)).ToArray();
		push.push_type[2].AddComponent<tk2dTextMesh>(); push.push_type[3].AddComponent<tk2dTextMesh>();
		GameObject timer = Scene.Make("timer", null, Scene.Make("bar", null, gui).transform);
		timer.AddComponent<tk2dTextMesh>(); timer.AddComponent<TimerInGoodPush>();
		GoodPushBuySuccess success = Scene.Make("successTip", null, push.GUI_push.transform).AddComponent<GoodPushBuySuccess>();
		success.BuySuccess = Scene.Make("successText");
		success.Btn_background = Scene.Make("successBack");
		success.Btn_background.AddComponent<BoxCollider>();
		// Both buttons sit at the same spot but in different panels, and only the active panel's
		// button can be tapped.
		BtnGoodThanks thanks = Btn<BtnGoodThanks>(-7, -2, push.GUI_gift);
		BtnGoodPushIAP iap = Btn<BtnGoodPushIAP>(-7, -2, push.GUI_push);
		thanks.timer = iap.timer = timer;
		thanks.pushgood = iap.pushgood = push;
		iap.BuySuccess = success;
		return push;
	}

	// J41: up to 6 games the offer is a free gift, later a buy at 70 % (with too little corn: the shop's gold page,
	// whose back button returns to "gameover", where the car offered is offered again and equipped once bought);
	// 60 s untouched close it.
	[Fact]
	public void AfterGameOffer()
	{
		GoodPushGUI push = Offer(3, 0);
		// The free gift adds one Prop_Corn with 0 corn, and the GUI drops to y -20.
		Scene.Tap(push.GetComponentInChildren<BtnGoodThanks>().gameObject);
		Assert.Equal(1, Prefs("Prop_Corn")[0]);
		Assert.Equal(-20f, push.transform.localPosition.y);

		push = Offer(7, 1000);
		Assert.Equal("70", push.push_type[2].GetComponent<tk2dTextMesh>().text);
		Scene.Tap(push.GetComponentInChildren<BtnGoodPushIAP>().gameObject);
		// 70 % of 100 is 70, so 1000 becomes 930 and one prop is added. After 3.5 s the GUI is
		// away.
		Assert.Equal(new[] { 930, 1 }, Prefs("CornScore", "Prop_Corn"));
		Host.Run(3.5f);
		Assert.Equal(-20f, push.transform.localPosition.y);

		push = Offer(7, 10, true);
		Shop shop = null;
		// Loading "shop" builds a fresh Shop, and loading "gameover" rebuilds the offer into push.
		// That is why later taps go through the push variable again.
		Host.Levels["shop"] = () => shop = new Shop();
		Host.Levels["gameover"] = () => push = OfferGUI(true);
		Scene.Tap(push.GetComponentInChildren<BtnGoodPushIAP>().gameObject);
		Host.Frame();
		// With 10 corn against 630, the tap loads the shop with the gold page open and sets
		// gameover_to_shop.
		Assert.True(TempValue.gameover_to_shop && shop.shareCam.enabled && !shop.goodsCam.enabled);
		Scene.Tap(shop.back1.gameObject);
		Assert.Equal("gameover", Application.loadedLevelName);
		Assert.Equal(0, Prefs("Car3")[0]);
		PlayerPrefs.SetInt("CornScore", 1000);	// corn bought in the shop
		Host.Frame();
		Scene.Tap(push.GetComponentInChildren<BtnGoodPushIAP>().gameObject);
		Assert.Equal(new[] { 1, 3, 370 }, Prefs("Car3", "CurrentCar", "CornScore"));

		push = Offer(3, 0);
		// 62 s without a touch passes the 60 s timer, which closes the offer and leaves
		// isComeBackGameOverScene false.
		Host.Run(62f);
		Assert.Equal(-20f, push.transform.localPosition.y);
		Assert.False(TempValue.isComeBackGameOverScene);
	}
}
