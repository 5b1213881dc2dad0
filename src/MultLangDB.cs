using UnityEngine;

/// <summary>
/// Static lookup of every on-screen string, with one LangDatas per language, plus the language
/// currently chosen in localeKind. Everything here is static, so one choice applies to the whole
/// game at a time and no instance is ever created.
/// </summary>
public static class MultLangDB
{
	/// <summary>
	/// The current language. It starts as LNG_NUMBER. Within this class only DetectLocaleInfo
	/// writes it, though being public, other code may too. When the device language is not one of
	/// the eight that DetectLocaleInfo handles, the field keeps LNG_NUMBER, or whatever it held
	/// before the call. Code that reads LangDataInfos through this value has to cope with
	/// LNG_NUMBER as well as the eight language kinds.
	/// </summary>
	public static LANG_KIND		localeKind = LANG_KIND.LNG_NUMBER;

	public static LangDatas[]	LangDataInfos = new LangDatas[]
	{
		new LangDatas()
		{
			// The Chinese entry, first in the array. The leading spaces in lng_Stick differ per
			// language: three here, one in Korean, five in Japanese. They belong to the value, so
			// trimming or normalizing them changes the text every caller receives. Some keys come
			// in pairs that read as one phrase when the second follows the first:
			// lng_DescPlayMethod1 then lng_DescPlayMethod2, and lng_DescWhiteChr then
			// lng_DescWhiteChrFull. Each language splits the phrase where its grammar allows. For
			// example, the French entry starts the second half with "blanc", and the Japanese
			// entry puts the purpose first and the instruction second, so neither half can be
			// changed without checking the other. lng_Order is a short suffix that every entry
			// assigns, some with only whitespace or string.Empty, so it is non-null in each
			// language.
			lng_Stick 	= "   棍子",	
			lng_Expert	= "专家  ",
			lng_BestScore	= "最佳",	
			lng_GameOver	= "游戏结束",	
			lng_Competition	= "比赛",
			lng_Order	= "次",	
			lng_NoCompetition	= "没比赛",
			lng_Nickname = "昵称",		
			lng_Paypal = "贝宝",	
			lng_UserInfo 	= "用户信息",
			lng_ForLeaderboard 	= "排行榜用",
			lng_ForCashPrize 	= "現金比赛用(可选)",
			lng_DescPlayMethod1 	= "将手放在屏幕",
			lng_DescPlayMethod2 	= "使竿变长",
			lng_DescClickAd 	= "点击广告能继续玩游戏！",
			
			lng_Cherry 	= "樱 桃",
			lng_Cash	= "現 金",		
			lng_TopPlayers 	= "最高英雄",
			lng_PlayMode 	= "游戏方式",
			lng_Play 	= "玩",		
			lng_DescWinnerSeePaypal 	= "赢家可以看贝宝信息录入窗。",
			lng_Shop 	= "商店",		
			lng_Store 	= "库",	
			lng_DescIncrStk 	= "请增加使竿",
			lng_DescWhiteChr 	= "美丽白色性格",
			lng_DescWhiteChrFull 	= "是跟黑色\n有分明的区别",	
			lng_DescRemoveAds 	= "广告拦截",		
			lng_ReviewMe 	= "评论",
			lng_Continue 	= "继 续",		
			lng_Submit 	= "提交",	
			lng_All 	= "所有",		
			lng_Me 	= "我",
			lng_Players 	= "位玩家",		
			lng_MyScore 	= "我的分数",
			lng_DescExistNickname	= "匿名已存在",
			lng_DescInputNickName	= "请输入匿名",
			lng_OK	= "好",		
			lng_Cancel	= "取消",		
			lng_Yes	= "是",		
			lng_No	= "不",		
			lng_Close	= "关闭",

			lng_CannotPostFacebook =	"不能上传到Facebook。\n请在设置里边查看Facebook。",		//Unable to posting on Facebook.\nCheck your device\'s settings.
			lng_CannotPostTwitter =	"不能上传到Twitter。\n请在设置里边查看Twitter。",		//Unable to posting on Twitter.\nCheck your device\'s settings.
			lng_CannotPostSinaWeibo =	"不能上传到新浪微博。\n请在设置里边查看新浪微博。",		//Unable to posting on SinaWeibo.\nCheck your device\'s settings.
			lng_CannotPostTencentWeibo =	"不能上传到腾讯微博。\n请在设置里边查看腾讯微博。",		//Unable to posting on TencentWeibo.\nCheck your device\'s settings.
			lng_PostSentenceForCash =	"在主场比赛赢会拿到现金.",	//I'm playing in Cash Competition where I can win up to $500 Cash via Paypal.
			lng_PostSentenceForPlay =	"请架设更多的棍，请过更多的石桥。",		

			lng_ShortStick =	"棍太短。\n到商店能添加更多棍。\n是否要访问商店？",// Your stick is too short.\nYou can get a longer stick at the Shop.\nWould you like to visit the Shop?
			lng_NotClearBlackCharacter =	"您能清楚区分白色character从黑色棍。\n是否要访问商店？",		//You have the Black Ninja Character.\nYou can change it with a nice White Ninja Character in hte Shop.\nWould you like to visit the Shop?
			lng_RemoveAds =	"在商店能屏蔽麻烦的广告。",		//You can remove ads from the Shop.\nWould you like to visit the Shop?
			lng_AvailableNextPost =	"{0}时间后能传",	//You can post again in {0}h		//You can post again in {0}hours
			lng_AvailableNextPostForMin =	"{0}分后能传",	//You can post again in {0}m		//You can post again in {0}minutes
		},
		new LangDatas()
		{
			lng_Stick = " 막대기",	
			lng_Expert = "전문가",	
			lng_BestScore = "최고점수",	
			lng_GameOver = "게임종료",	
			lng_Competition = "경연",	
			lng_Order = "차",	
			lng_NoCompetition = "경연없음",	
			lng_Nickname = "닉네임",	
			lng_Paypal = "페이팔",	
			lng_UserInfo = "사용자정보",	
			lng_ForLeaderboard = "순위표용",	
			lng_ForCashPrize = "현금경연 승자용",	
			lng_DescPlayMethod1 = "화면에 손가락을 누른 상태를 유지하여",	
			lng_DescPlayMethod2 = "막대기를 늘이세요",	
			lng_DescClickAd = "광고를 클릭하여 보시면\n게임을 계속 하실수\n 있습니다!",	
			lng_Cherry = "앵 두",	
			lng_Cash = "현 금",	
			lng_TopPlayers = "최고의 영웅들",	
			lng_PlayMode = "놀이방식",	
			lng_Play = "시작",	
			lng_DescWinnerSeePaypal = "우승자는\n페이팔입력창문을\n보게 됩니다.",	
			lng_Shop = "Shop",	
			lng_Store = "Store",	
			lng_DescIncrStk = "막대기를 \n더 늘이세요",	
			lng_DescWhiteChr = "흰 캐랙",	
			lng_DescWhiteChrFull = "은 검은 막대기\n와 구별이 명백합니다.",
			lng_DescRemoveAds = "광고제거",
			lng_ReviewMe = "리뷰하기",
			lng_Continue = "계속하기",
			lng_Submit = "입력",
		  	lng_All = "총",	
		  	lng_Me = "나",	
		  	lng_Players = "의 플레이어",	
		  	lng_MyScore = "나의점수",
			lng_DescExistNickname = "이미 존재하는 닉네임입니다",
			lng_DescInputNickName = "닉네임을 입력하십시오",
			lng_OK = "좋아요",
			lng_Cancel = "취소",
			lng_Yes = "예",
			lng_No = "아니요",
			lng_Close = "닫기",

			lng_CannotPostFacebook = "Facebook에 post할수 없습니다.\n설정에서 Facebook를 설치해주십시오.",//Unable to posting on Facebook.\nCheck your device\'s settings.	//Can not post on the Facebook. Please kindly confirm Facebook setting on the Setting.
			lng_CannotPostTwitter = "Twitter에 post할수 없습니다.\n설정에서 Twitter를 설치해주십시오.",//Unable to posting on Twitter.\nCheck your device\'s settings.	//Can not post on the Twitter. Please kindly confirm Twitter setting on the Setting.
			lng_CannotPostSinaWeibo = "SinaWeibo에 post할수 없습니다.\n설정에서 SinaWeibo를 설치해주십시오.",//Unable to posting on SinaWeibo.\nCheck your device\'s settings.	//Can not post on the SinaWeibo. Please kindly confirm SinaWeibo setting on the Setting.
			lng_CannotPostTencentWeibo = "SinaWeibo에 post할수 없습니다.\n설정에서 TencentWeibo를 설치해주십시오.",//Unable to posting on TencentWeibo.\nCheck your device\'s settings.	//Can not post on the TencentWeibo. Please kindly confirm TencentWeibo setting on the Setting.
			lng_PostSentenceForCash =	"주경연에서 승자가 되면 현금을 드립니다.",	//I'm playing in Cash Competition where I can win up to $500 Cash via Paypal.
			lng_PostSentenceForPlay =	"막대기를 더 늘이고 많은 돌다리를 건느세요.",	
			lng_ShortStick =	"막대기가 너무 짦군요.\n상점에서 막대기를 더 늘일수 있습니다.\n상점으로 가시겠습니까?",//Your stick is too short.\nYou can get a longer stick at the Shop.\nWould you like to visit the Shop?	//Length of stick is too short.\nYou can increase the length of stick with the item number 2 in shop.\nWill you go to shop?
			lng_NotClearBlackCharacter =	"흰 character는 검은 막대기와 구별이 명백합니다.\n상점으로 가시겠습니까?",		//It\'s doesn\'t look nice like a white character from black stick.\nDo you visit the shop?
			lng_RemoveAds =	"상점에서 성가신 광고를 제거할수 있습니다.",//You can remove ads from the Shop.\nWould you like to visit the Shop?		//Do you have been suffer from annoying ads? You can remove ads with item of ADs removal in shop.
			lng_AvailableNextPost =	"{0}시간후에 다시 포스트 할수 있습니다.",	//You can post again in {0}h		//Please try post again in {0}h
			lng_AvailableNextPostForMin =	"{0}분후에 다시 포스트 할수 있습니다.",	//You can post again in {0}m		//Please try post again in {0}m
		},
		new LangDatas()
		{
			lng_Stick = "   Stab",			
			lng_Expert = "Experte",			
			lng_BestScore = "Bestes Ergebnis",			
			lng_GameOver = "Verloren",			
			lng_Competition = "Wettkampf",			
			lng_Order = " ",			
			lng_NoCompetition = "Kein Wettkampf",			
			lng_Nickname = "Spielername",			
			lng_Paypal = "PayPal",			
			lng_UserInfo = "Benutzer Info",			
			lng_ForLeaderboard = "Für Rangliste",			
			lng_ForCashPrize = "Für Geldpreise (Optional)",			
			lng_DescPlayMethod1 = "Berühre mit deinem Finger den Bildschirm",			
			lng_DescPlayMethod2 = "um den Stab zu verlängern",			
			lng_DescClickAd = "Wenn du tippst und die \nWerbung schaust, \nkannst du fortfahren!",			
			
			lng_Cherry 	= "Kirsche",
			lng_Cash	= "Geld",			
			lng_TopPlayers 	= "Top Spieler",
			lng_PlayMode 	= "SPIEL MODUS",
			lng_Play 	= "spielen",			
			lng_DescWinnerSeePaypal 	= "Der Gewinner\nsieht ein PayPal\nEingabefenster",
			lng_Shop 	= "Shop",			
			lng_Store 	= "Laden",		
			lng_DescIncrStk 	= "Du kannst \ndeinen Stab verlängern",
			lng_DescWhiteChr 	= "Der weiße Charakter",
			lng_DescWhiteChrFull 	= "\nist sichtbar und schön",		
			lng_DescRemoveAds 	= "Werbung entfernen",			
			lng_ReviewMe 	= "Bewerte mich",
			lng_Continue 	= "Fortfahren",			
			lng_Submit 	= "Speichern",		
			lng_All 	= "Alle",			
			lng_Me 	= "Ich",
			lng_Players 	= "Spieler",			
			lng_MyScore 	= "Meine Punktzahl",
			lng_DescExistNickname	= "Dieser Benutzername existiert bereits",
			lng_DescInputNickName	= "Bitte gebe deinen Benutzernamen ein",
			lng_OK	= "Ok",			
			lng_Cancel	= "Abbrechen",			
			lng_Yes	= "Ja",			
			lng_No	= "Nein",			
			lng_Close	= "Ok",

			lng_CannotPostFacebook = "Posten auf Facebook nicht möglich.\n Überprüfe deine Geräteeinstellungen.",
			lng_CannotPostTwitter = "Posten auf Twitter nicht möglich.\n Überprüfe deine Geräteeinstellungen.",
			lng_CannotPostSinaWeibo = "Posten auf SinaWeibo nicht möglich.\n Überprüfe deine Geräteeinstellungen.",
			lng_CannotPostTencentWeibo = "Posten auf TencentWeibo nicht möglich.\n Überprüfe deine Geräteeinstellungen.",
			lng_PostSentenceForCash =	"Ich spiele bei den Wettkämpfen mit, wo man bis zu 500$ Echtgeld via PayPal gewinnen kann.",		//Zeile umbrechen : Der Gewinner des Wettkampfes bekommt bis zu 500$ Echtgeld via PayPal!
			lng_PostSentenceForPlay =	"Ich spiele bei der Kirsch Challenge mit, wo man Kirschen gewinnen kann. Probier‘s auch!",		
			lng_ShortStick =	"Dein Stab ist zu kurz. Du kannst die Länge deines Stabes im Laden vergrößern. Damit kannst du mehrere Plattformen auf einmal überqueren. Möchtest du zum Laden?",
			lng_NotClearBlackCharacter =	"Du hast derzeit den schwarzen Ninja Charakter. Du kannst im Laden den weißen Charakter freischalten. Möchtest du zum Laden?",
			lng_RemoveAds =	"Du kannst die lästige Werbung im Laden entgültig entfernen. Möchtest du zum Laden?",
			lng_AvailableNextPost =	"Du kannst erst wieder in {0}h posten",
			lng_AvailableNextPostForMin =	"Du kannst erst wieder in {0}Minuten posten"
		},
		new LangDatas()
		{
			lng_Stick =	"    Palo",	//Stick
			lng_Expert = "Experto",	//Expert
			lng_BestScore =	"Mejor Puntaje",	//Best Score
			lng_GameOver =	"Juego Terminado",	//Game Over
			lng_Competition =	"Competir",	//Competition
			lng_Order =	" ",	//\'th
			lng_NoCompetition =	"No competir",	//No Competition
			lng_Nickname = "Apodo",	//Nickname
			lng_Paypal = "PayPal",	//Paypal
			lng_UserInfo =	"Información del usuario",	//User Info
			lng_ForLeaderboard =	"Para tabla de líderes",	//For Leaderboard
			lng_ForCashPrize =	"Para Premio en Efectivo (Opcional)",	//For Cash Prize (Optional)
			lng_DescPlayMethod1 =	"Mantén tu dedo en la pantalla",	//Keep pressing the finger on the touch screen
			lng_DescPlayMethod2 =	"para estirar el palo",	//to make the stick longer
			lng_DescClickAd =	"Si cliqueas y ves el anuncio,\n¡podrás continuar!",	//If you watch the ad by clicking it, you can continue.
			
			lng_Cherry =	"cereza",	//Cherry
			lng_Cash =	"efectivo",	//Cash
			lng_TopPlayers =	"Mejores Jugadores",	//Top Players
			lng_PlayMode =	"MODO DE JUEGO",	//Play Mode
			lng_Play =	"comienzo",	//Play
			lng_DescWinnerSeePaypal =	"El ganador verá\nla ventana de\ningreso a Paypal",	//Winner can see \"Inpaid PayPal Creation Window\"
			lng_Shop =	"Comprar",	//Shop
			lng_Store =	"Tienda",	//Shop
			lng_DescIncrStk =	"Puedes agrandar \ntu palo aún más",	//Increase The length of stick.
			lng_DescWhiteChr =	"Las Letras Blancas",	//White Characters
			lng_DescWhiteChrFull =	"\nson más claras y hermosas",	//are clearly different and nice with black stick.
			lng_DescRemoveAds = "Eliminar anuncios",	//Remove Ads
			lng_ReviewMe =	"Reséñame",	//Review me
			lng_Continue =	"Seguir",	//Continue
			lng_Submit =	"Enviar",	//Submit
		  	lng_All = "Todo",	//All
		  	lng_Me =	"Yo",	//Me
		  	lng_Players =	"jugadores",	//Players
		  	lng_MyScore =	"Mi Puntaje",	//My score
			lng_DescExistNickname	= "Este Apodo ya existe",	//Nickname already exists
			lng_DescInputNickName	= "Por favor, ingrese su apodo",	//Please input your Nickname.
			lng_OK	= "Ok",		
			lng_Cancel	= "Cancelar",		
			lng_Yes	= "Sí",		
			lng_No	= "No",		
			lng_Close	= "Ok",		

			lng_CannotPostFacebook =	"No se puede publicar en Facebook.Verifique la configuración del dispositivo.",		//Unable to post on Facebook. 
			lng_CannotPostTwitter =	"No se puede publicar en Twitter.Verifique la configuración del dispositivo.",		//Unable to post on Twitter. 
			lng_CannotPostSinaWeibo =	"No se puede publicar en SinaWeibo.Verifique la configuración del dispositivo.",		//Unable to post on SinaWeibo. 
			lng_CannotPostTencentWeibo =	"No se puede publicar en TencentWeibo.Verifique la configuración del dispositivo.",		//Unable to post on TencentWeibo. 
			lng_PostSentenceForCash =	"Estoy jugando en Competición por Efectivo, ¡donde puedes ganar hasta $500 en efectivo via PayPal!",	//The winner gains up to $500 Cash via PayPal!
			lng_PostSentenceForPlay =	"Estoy jugando en Competición por Cerezas, tratando de ganar las Cerezas. ¡Pruebalo ya!",	//Competition for Cherry is in progress. Everyone has a chance to win up to 500 Cherries!		
			lng_ShortStick =	"Tu palo es muy corto.\nPuedes aumentar la longitud de tu palo y conseguirlo en la tienda.\n¿Quieres ir a la tienda?",	//Your Cherry stick is too short.\nYou can buy a longer stick from the Shop.\nWould you like to go to the Shop?
			lng_NotClearBlackCharacter =	"Ahora tienes el personaje Black Ninja.\nPuedes cambiarlo por el personaje genial White Ninja en la tienda.\n¿Quieres ir a la tienda?",	//Currently you have the Black Ninja Character.\nYou can change it to a cool White Ninja Character in the Shop.\nWould you like to go to the Shop?
			lng_RemoveAds =	"Puedes eliminar los anuncios en la tienda.\n¿Quieres ir a la tienda? ",	//You can remove ads in the Shop.\nWould you like to go the Shop?
			lng_AvailableNextPost =	"Puedes reseñar nuevamente pasadas {0} horas",	//You can post again in {0}h
			lng_AvailableNextPostForMin =	"Puedes reseñar nuevamente pasadas {0} minutos"	//You can post again in {0}m
		},
		new LangDatas()
		{
			lng_Stick = "  Barre",	//Bâton
			lng_Expert = "Expert",	//Expert
			lng_BestScore = "Meilleur",	//Meilleur
			lng_GameOver = "Game Over",	//Game Over
			lng_Competition = "Compétition",	//Compétition
			lng_Order = string.Empty,	//e
			lng_NoCompetition = "Pas de compétition",	//Pas de compétition
			lng_Nickname = "Pseudo",	//Pseudo
			lng_Paypal = "Paypal",	//Paypal
			lng_UserInfo = "Informations utilisateur",	//Informations utilisateur
			lng_ForLeaderboard = "Pour le classement",	//Pour le classement
			lng_ForCashPrize = "Pour le prix en cash",	//Pour le prix en cash
			lng_DescPlayMethod1 = "Maintenez votre doigt sur l’écran",	//Maintenez votre doigt sur l\'écran
			lng_DescPlayMethod2 = "pour allonger la barre",	//Pour allonger la barre
			lng_DescClickAd = "Si vous cliquez pour voir la\npub, vous pourrez continuer\nvotre partie par après!",	//Si vous cliquez pour voir la pub,\nvous pouvez continuer votre game plus tard!
			
			lng_Cherry = "Cerise",	//Cerise
			lng_Cash = "Cash",	//Cash
			lng_TopPlayers = "Meilleurs joueurs",	//Meilleurs joueurs
			lng_PlayMode = "MODE DE JEU",	//Mode de jeu
			lng_Play = "Play",	//Play
			lng_DescWinnerSeePaypal = "Le gagnant verra\nla fenêtre de\npayement Paypal.",	//Le gagnant peut voir la fenêtre de payement Paypal.
			lng_Shop = "Magasin",	//Magasin
			lng_Store = "Store",	//Store
			lng_DescIncrStk = "Vous pouvez créer des\nbarres plus longues",	//Vous pouvez créer des barres plus longues.
			lng_DescWhiteChr = "Le personnage",	//Le personnage
			lng_DescWhiteChrFull = "blanc \nest plus joli et classe.",	//Le personnage blanc est plus joli et classe.
			lng_DescRemoveAds = "Supprimer les Pubs",	//Supprimer les Pubs
			lng_ReviewMe = "Commenter le jeu",	//Commenter le jeu
			lng_Continue = "Continuer",	//Continuer
			lng_Submit = "Soumettre",	//Soumettre
		  	lng_All = "Tous",	//Tous
		  	lng_Me = "Moi",	//Moi
		  	lng_Players = "Joueurs",	//Joueurs
		  	lng_MyScore = "Mon score",	//Mon score
			lng_DescExistNickname	= "Ce pseudo existe déjà!",	//Ce pseudo existe déjà!
			lng_DescInputNickName	= "Veuillez entrer votre pseudo",	//Veuillez entrer votre pseudo
			lng_OK	= "Ok",		//Ok
			lng_Cancel	= "Annuler",		//Annuler
			lng_Yes	= "Oui",		//Oui
			lng_No	= "Non",		//Non
			lng_Close	= "Ok",		//Fermer
			lng_CannotPostFacebook =	"Impossible de publier sur Facebook.\nVérifiez les réglages de l’appareil.",		//Impossible de publier sur Facebook.\nVérifiez les réglages des appareils.
			lng_CannotPostTwitter =	"Impossible de publier sur Twitter.\nVérifiez les réglages de l’appareil.",		//Impossible de publier sur Twitter.\nVérifiez les réglages des appareils.
			lng_CannotPostSinaWeibo =	"Impossible de publier sur SinaWeibo.\nVérifiez les réglages de l’appareil.",		//Impossible de publier sur SinaWeibo.\nVérifiez les réglages des appareils.
			lng_CannotPostTencentWeibo =	"Impossible de publier sur TencentWeibo.\nVérifiez les réglages de l’appareil.",		//Impossible de publier sur TencentWeibo.\nVérifiez les réglages des appareils.
			lng_PostSentenceForCash =	"Je joue dans la Compétition Cash où il est possible de gagner jusqu’à 500$ Cash via Paypal!",	//A gagnant en Compétition Cash remporte 500$ Cash via Paypal!
			lng_PostSentenceForPlay =	"Je joue dans la Compétition Cherry pour essayer de gagner des cerises. Essayez!",	//Competition de cerises en route. Tout le monde peut gagner jusqu’à 500 tipcards!		
			lng_ShortStick =	"Votre barre est trop courte.\nVous pouvez augmenter la longueur de votre barre dans le magasin.\nVoulez vous être dirigé vers le magasin?",	//Votre barre est trop courte. Vous pouvez acheter une barre plus longue au magasin.\nAimeriez-vous visiter le magasin?
			lng_NotClearBlackCharacter =	"Vous avez le Personnage Ninja Noir.\nVous pouvez le changer en un super Personnage Ninja Blanc dans le magasin.\nVoulez vous être dirigé vers le magasin?",	//Vous avez le Personnage Ninja Noir.\nVous pouvez le changer en un super Personnage Ninja Blanc dans le magasin.\nVoulez vous être dirigé vers le magasin?
			lng_RemoveAds =	"Vous pouvez supprimer les publicités dans le magasin.\nVoulez vous être dirigé vers le magasin?",	//Vous pouvez supprimer les publicités dans le magasin.\nVoulez vous être dirigé vers le magasin?
			lng_AvailableNextPost =	"Vous pourrez publier à nouveau après {0}h",	//Vous pourrez publier à nouveau après {0}h
			lng_AvailableNextPostForMin =	"Vous pourrez publier à nouveau après {0}minutes"	//Vous pourrez publier à nouveau après {0}minutes
		},
		new LangDatas()
		{
			lng_Stick = " Sbarra",	//Stick
			lng_Expert = "Esperto",	//Expert
			lng_BestScore = "Miglior punteggio",	//Best Score
			lng_GameOver = "Fine partita",	//Game Over
			lng_Competition = "Competizione",	//Competition
			lng_Order = "°",	//th
			lng_NoCompetition = "Nessuna competizione",	//No Competition
			lng_Nickname = "Nickname",	//Nickname
			lng_Paypal = "Paypal",	//Paypal
			lng_UserInfo = "Informazioni utente",	//User Info
			lng_ForLeaderboard = "Per la classifica",	//For Leaderboard
			lng_ForCashPrize = "Per la ricompensa",	//For Cash Prize
			lng_DescPlayMethod1 =	"Tenete il dito sullo schermo",	//Keep holding down your finger on the touch screen
			lng_DescPlayMethod2 = "per allungare la sbarra",	//to make the stick longer
			lng_DescClickAd = "Potrete continuare la\npartita se cliccate per\nvedere la publicità!",	//You can keep playing the game if you click and watch a advertisement!
			
			lng_Cherry = "Ciliegia",	//Cherry
			lng_Cash = "Soldi",	//Cash
			lng_TopPlayers = "Top dei giocatori",	//Top Players
			lng_PlayMode = "MODALITA DI GIOCO",	//Play Mode
			lng_Play = "Play",	//Play
			lng_DescWinnerSeePaypal = "Il vincitore\nvedrà la finestra di\npagamento Paypal",	//The winner can see \"Paypal Receive window\"
			lng_Shop = "Negozio",	//Shop
			lng_Store = "Store",	//Store
			lng_DescIncrStk = "Potrete creare delle\nsbarre più lunghe",	//You can increase the length of Bar
			lng_DescWhiteChr = "Il personaggio",	//The White characters
			lng_DescWhiteChrFull = " bianco\n è più bello ed ha più classe",	//is nicer and classier than with a black Ninja.
			lng_DescRemoveAds = "Togliere le pubblicità",	//Remove Ads
			lng_ReviewMe = "Commentare il gioco",	//Review me
			lng_Continue = "Continuare",	//Continue
			lng_Submit = "Sottomettere",	//Submit
		  	lng_All = "Tutti",	//All
		  	lng_Me = "Io",	//Me
		  	lng_Players = "Giocatori",	//Players
		  	lng_MyScore = "Il mio punteggio",	//My score
			lng_DescExistNickname	= "Questo nick esiste già!",	//Questo nick esiste già!
			lng_DescInputNickName	= "Scegliere un nickname",	//Scegliere un nickname
			lng_OK	= "Ok",		//Ok
			lng_Cancel	= "Annullare",		//Annullare
			lng_Yes	= "Si",		//Si
			lng_No	= "No",		//No
			lng_Close	= "Ok",		//Chiudi
			lng_CannotPostFacebook =	"Impossibile publicare su Facebook.\nVerificare le impostazioni del apparecchio.",		//Impossibile publicare su Facebook.\nVerificare le impostazioni del apparecchio.
			lng_CannotPostTwitter =	"Impossibile publicare su Twitter.\nVerificare le impostazioni del apparecchio.",		//Impossibile publicare su Twitter.\nVerificare le impostazioni del apparecchio.
			lng_CannotPostSinaWeibo =	"Impossibile publicare su SinaWeibo.\nVerificare le impostazioni del apparecchio.",		//Impossibile publicare su SinaWeibo.\nVerificare le impostazioni del apparecchio.
			lng_CannotPostTencentWeibo =	"Impossibile publicare su TencentWeibo.\nVerificare le impostazioni del apparecchio.",		//Impossibile publicare su TencentWeibo.\nVerificare le impostazioni del apparecchio.
			lng_PostSentenceForCash =	"Gioco nella Competizione Cash dove è possibile guadagnare fino a 500$ via Paypal!",	//Il gagnante della Competizione Cash guadagna fino a 500$ via Paypal!
			lng_PostSentenceForPlay =	"Gioco nella Competizione Cherry dove si possono guadagnare ciliege! Provateci!",	//Competizione delle ciliege è in corso. Ognuno può gudagnare fino a 500 ciliege!
			lng_ShortStick =	"La tua sbarra è troppo corta.\nPuoi aumentare la lunghezza della sbarra nel negozio.\nAndare nel negozio?",		//La tua sbarra è troppo corta. Puoi aumentare la lunghezza della sbarra nel negozio.\nDesideri andare nel negozio?
			lng_NotClearBlackCharacter =	"Avete il Ninja Nero.\nPotete scambiarlo contro un super Ninja Bianco nel negozio.\nAndare nel negozio?",		//Avete il Ninja Nero.\nPotete scambiarlo contro un super Ninja Bianco nel negozio.\nAndare nel negozio?
			lng_RemoveAds =	"Potete togliere le pubblicità via il negozio.\nAndare nel negozio?",		//Potete togliere le pubblicità via il negozio.\nAndare nel negozio?
			lng_AvailableNextPost =	"Potrete pubblicare di nuovo dopo {0} ore",	//Potete pubblicare di nuovo fra {0} ore
			lng_AvailableNextPostForMin =	"Potrete pubblicare di nuovo dopo {0} minuti"		//Potete pubblicare di nuovo fra {0} minuti
		},
		new LangDatas()
		{
			lng_Stick = "  Палка",	//Stick
			lng_Expert = "Эксперт",	//Expert
			lng_BestScore = "Лучший счет",	//Best Score
			lng_GameOver = "Игра окончена",	//Game Over
			lng_Competition = "Соревнование",	//Competition
			lng_Order = "  ",	//th
			lng_NoCompetition = "Без соревнования",	//No Competition
			lng_Nickname = "Ник",	//Nickname
			lng_Paypal = "paypal",	//Paypal
			lng_UserInfo = "Информация для пользователей",	//User Info
			lng_ForLeaderboard = "Для таблицы лидеров",	//For Leaderboard
			lng_ForCashPrize = "Для денежного приза (по выбору)",	//For Cash Prize (Optional)
			lng_DescPlayMethod1 =	"Удерживайте палец на экране,",	//Keep pressing the finger on the touch screen
			lng_DescPlayMethod2 = " чтобы протянуть палку",	//to make the stick longer
			lng_DescClickAd = "Если при нажатии вы\nвидите рекламу, можете\nпродолжать игру!",	//If you watch the ad by clicking it, you can continue.
			
			lng_Cherry = "вишенка",	//Cherry
			lng_Cash = "деньги",	//Cash
			lng_TopPlayers = "Топ игроки",	//Top Players
			lng_PlayMode = "РЕЖИМ ИГРЫ",	//Play Mode
			lng_Play = "Play",	//Play
			lng_DescWinnerSeePaypal = "Победитель\nувидит окошко\nввода paypal",	//The winner can see \"Paypal Receive window\"
			lng_Shop = "Купить",	//Shop
			lng_Store = "Магазин",	//Store
			lng_DescIncrStk = "Вы можете протянуть\nпалку еще дальше",	//You can increase the length of Bar
			lng_DescWhiteChr = "Белый Персонаж",	//The White characters
			lng_DescWhiteChrFull = "  тепер\nь более яркий и красивый",	//is nicer and classier than with a black Ninja.
			lng_DescRemoveAds = "Убрать объявления",	//Remove Ads
			lng_ReviewMe = "Пересмотреть меня",	//Review me
			lng_Continue = "Продолжить",	//Continue
			lng_Submit = "Отправить",	//Submit
		  	lng_All = "Все",	//All
		  	lng_Me = "Я",	//Me
		  	lng_Players = "игроки",	//Players
		  	lng_MyScore = "Мой счет",	//My score
			lng_DescExistNickname	= "Этот ник уже существует",	//Этот Ник уже существует!
			lng_DescInputNickName	= "Пожалуйста, введите ваш ник",	//Пожалуйста, введите ваш ник
			lng_OK	= "ОК",		//Ok
			lng_Cancel	= "отмена",		//Annuler
			lng_Yes	= "да",		//Oui
			lng_No	= "нет",		//Non
			lng_Close	= "ОК",		//Fermer
			lng_CannotPostFacebook =	"Невозможно оставить пост в Твиттере.\n Проверьте настройки устройства.",		//Невозможно оставить пост в Твиттере.\n Проверьте настройки устройства.
			lng_CannotPostTwitter =	"Невозможно оставить пост в facebook.\n Проверьте настройки устройства.",		//Невозможно оставить пост в facebook.\n Проверьте настройки устройства.
			lng_CannotPostSinaWeibo =	"Невозможно оставить пост.\n Проверьте настройки устройства.",		//Невозможно оставить пост.\n Проверьте настройки устройства.
			lng_CannotPostTencentWeibo =	"Невозможно оставить пост.\n Проверьте настройки устройства.",		//Невозможно оставить пост.\n Проверьте настройки устройства.
			lng_PostSentenceForCash =	"Я играю в Соревновании на деньги, где можно выиграть до 500 $наличными через Paypal!",	//Я играю в Соревновании на деньги, где можно выиграть до 500 $наличными через Paypal!
			lng_PostSentenceForPlay =	" Я играю в Соревновании на Вишенки, где можно выиграть Вишенки. Попробуйте!",	//Competition for cherries in progress. Everyone has a chance to win up to 500 cherries!		//Competition for cherries in progress. Everyone has a chance to win up to 500 cherries!
			lng_ShortStick =	"Ваша палка слишком короткая.\nВы можете удлинить палку и купить ее в магазине.\nТогда вы сможете преодолеть больше платформ.\nВы хотите перейти в магазин?",//Ваша палка слишком короткая. Вы можете удлинить палку и купить ее в магазине.\nТогда вы сможете перейти дальше.\nВы хотите перейти в магазин?
			lng_NotClearBlackCharacter =	"Ваш герой - Черный Ниндзя.\nВы можете поменять его на классного Героя - Белого Ниндзя в Магазине                                                                                                                            Вы хотите отправиться в магазин?",		//Вы - Черный Ниндзя.\nВы можете поменять его на классного Героя - Белого Ниндзя в Магазине\nВы хотите отправиться в магазин?
			lng_RemoveAds =	"Вы можете убрать рекламу в Магазине.\nВы хотите отправиться в магазин?",	//Вы можете убрать рекламу в Магазине.\nВы хотите отправиться в магазин?
			lng_AvailableNextPost =	"Вы сможете оставить новый пост через {0} часа",	//Вы сможете оставить новый Пост через {0} часа
			lng_AvailableNextPostForMin =	"Вы сможете оставить новый пост через {0} минут"		//Вы сможете оставить новый Пост через {0} минут
		},
		new LangDatas()
		{
			lng_Stick = "     棒",	//Stick
			lng_Expert = "達人",	//Expert
			lng_BestScore = "最高のスコアー",	//Best Score
			lng_GameOver = "ゲーム終了",	//Game Over
			lng_Competition = "コンペ",	//Competition
			lng_Order = "位",	//th
			lng_NoCompetition = "コンペがありません",	//No Competition
			lng_Nickname = "ニックネーム",	//Nickname
			lng_Paypal = "PayPal",	//Paypal
			lng_UserInfo = "ユーザー情報",	//User Info
			lng_ForLeaderboard = "リーダボードの為",	//For Leaderboard
			lng_ForCashPrize = "キャッシュ商品の為",	//For Cash Prize ( 現金商品 （お小遣い） )
			lng_DescPlayMethod1 = "棒を伸ばす為に、",	//Keep pressing the finger on the touch screen ( 画面をタッチし続けて下さい )
			lng_DescPlayMethod2 = "画面をタッチし続けて下さい",	//to make the stick longer ( 棒をもっと伸ばすが出来ます。 )
			lng_DescClickAd = "広告をタッチし\nてみるだけで、\nゲームを続けられる！",	//You can continue to play a game if you watch a video advertisement!  ( ゲーム      広告を見ると、まだゲームを続けることが出来ます。

			lng_Cherry = "チェリー",	//Cherry
			lng_Cash = "キャッシュ",	//現金 （お小遣い）
			lng_TopPlayers = "トップ・プレーヤー",	//Top Players
			lng_PlayMode = "プレー・モード",	//Play Mode
			lng_Play = "プレー",	//Play
			lng_DescWinnerSeePaypal = "勝者には、PayPal\nの入力画面が\n表示されます",	// Winner can see \"Inpaid PayPal Creation Window\", ( に入力画面が表示される )
			lng_Shop = "ショップ",	//Shop
			lng_Store = "ストア",	//Store
			lng_DescIncrStk = "棒をもっと\n伸ばせる",	//Increase The length of stick. ( 棒の長さを長くすることが出来ます。 )
			lng_DescWhiteChr = "白いキャラクター",	//White Characters
			lng_DescWhiteChrFull = "の\n方が、より奇麗です。",	//さらに奇麗になります。
			lng_DescRemoveAds = "広告を外す",	//Remove Ads
			lng_ReviewMe = "このアプリをレビュー",	//Review me
			lng_Continue = "続ける",	//Continue
			lng_Submit = "提出",	//Submit
			lng_All = "全員",	//All
			lng_Me = "自分",	//Me
			lng_Players = "のプレーヤー",	//Players
			lng_MyScore = "自分のスコ",	//My score
			lng_DescExistNickname	= "このニックネームは既に使われています",	//このニックネームは既に使われています。
			lng_DescInputNickName	= "ニックネームを記入して下さい",	//ニックネームを記入して下さい。
			lng_OK	= "了解",		//Ok
			lng_Cancel	= "キャンセル",		//Annuler
			lng_Yes	= "はい",		//Oui
			lng_No	= "いいえ",		//Non
			lng_Close	= "了解",		//Fermer
			lng_CannotPostFacebook =	"フェースブックに投稿することができません。\n端末設定をご確認ください。",		//フェースブックに投稿することができません。\n端末設定をご確認ください。
			lng_CannotPostTwitter =	"ツイッターに投稿することができません。\n端末設定をご確認ください。",		//ツイッターに投稿することができません。\n端末設定をご確認ください。
			lng_CannotPostSinaWeibo =	"キャッシュ大会で６万円（５００ドル）までの賞金を狙っています。\nあなたも、やってみませんか？",		//Cash大会では最高$500を賞金としてもらえることができます。\nあなたもやってみませんか？
			lng_CannotPostTencentWeibo =	"チェリー大会で沢山チェリーを勝つのがゴールです。\nあなたも、やってみませんか？",		//チェリー大会で、最高５００個また配れることができます。\nあなたもやってみませんか？
			lng_PostSentenceForCash =	"キャッシュ大会で６万円（５００ドル）までの賞金を狙っています。",	//キャッシュ大会では最高$500を賞金としてもらえることができます。
			lng_PostSentenceForPlay =	"チェリー大会で沢山チェリーを勝つのがゴールです。あなたも、やってみませんか？",	 //チェリー大会で、最高５００個また配れることができます。　あなたもやってみませんか？		
			lng_ShortStick =	"棒は短すぎます。\nアップ・ストアーで棒を延長してもらい、もっと離れている台を渡ることができます。\nアップ・ストアーへ移動しますか？",//棒は短すぎます。　　アップ・ストアーで棒を延長してもらい、越えられるチェリーを増やせるようになります。　アップ・ストアーへ移動しますか？
			lng_NotClearBlackCharacter =	"今のキャラクターは、「黒色の忍者」です。\nアップ・ストアーで、もっと格好いい、「白色の忍者」に変更できます。\nアップ・ストアーへ移動しますか？",		//今のキャラクターは、「黒色の忍者」です。　アップ・ストアーで、もっと格好いい、「白色の忍者」に変更できます。　アップ・ストアーへ移動しますか？
			lng_RemoveAds =	"アップ・ストアーに行けば、広告を外す事が出来ます。\nアップ・ストアーへ移動しますか？",	//アップ・ストアーに行けば、広告を外す事が出来ます。\nアップ・ストアーへ移動しますか？
			lng_AvailableNextPost =	"後{0}時間で、もう一度投稿できます",	//後{0}時間で、もう一度投稿できます
			lng_AvailableNextPostForMin =	"後{0}分で、もう一度投稿できます"	//後{0}分で、もう一度投稿できます
		},
		new LangDatas()
		{
			lng_Stick =	"    Palo",	//Stick
			lng_Expert = "Experto",	//Expert
			lng_BestScore =	"Mejor Puntaje",	//Best Score
			lng_GameOver =	"Juego Terminado",	//Game Over
			lng_Competition =	"Competir",	//Competition
			lng_Order =	" ",	//\'th
			lng_NoCompetition =	"No competir",	//No Competition
			lng_Nickname = "Apodo",	//Nickname
			lng_Paypal = "PayPal",	//Paypal
			lng_UserInfo =	"Información del usuario",	//User Info
			lng_ForLeaderboard =	"Para tabla de líderes",	//For Leaderboard
			lng_ForCashPrize =	"Para Premio en Efectivo (Opcional)",	//For Cash Prize (Optional)
			lng_DescPlayMethod1 =	"Mantén tu dedo en la pantalla",	//Keep pressing the finger on the touch screen
			lng_DescPlayMethod2 =	"para estirar el palo",	//to make the stick longer
			lng_DescClickAd =	"Si cliqueas y ves el anuncio,\n¡podrás continuar!",	//If you watch the ad by clicking it, you can continue.
			
			lng_Cherry =	"cereza",	//Cherry
			lng_Cash =	"efectivo",	//Cash
			lng_TopPlayers =	"Mejores Jugadores",	//Top Players
			lng_PlayMode =	"MODO DE JUEGO",	//Play Mode
			lng_Play =	"comienzo",	//Play
			lng_DescWinnerSeePaypal =	"El ganador verá\nla ventana de\ningreso a Paypal",	//Winner can see \"Inpaid PayPal Creation Window\"
			lng_Shop =	"Comprar",	//Shop
			lng_Store =	"Tienda",	//Shop
			lng_DescIncrStk =	"Puedes agrandar \ntu palo aún más",	//Increase The length of stick.
			lng_DescWhiteChr =	"Las Letras Blancas",	//White Characters
			lng_DescWhiteChrFull =	"\nson más claras y hermosas",	//are clearly different and nice with black stick.
			lng_DescRemoveAds = "Eliminar anuncios",	//Remove Ads
			lng_ReviewMe =	"Reséñame",	//Review me
			lng_Continue =	"Seguir",	//Continue
			lng_Submit =	"Enviar",	//Submit
		  	lng_All = "Todo",	//All
		  	lng_Me =	"Yo",	//Me
		  	lng_Players =	"jugadores",	//Players
		  	lng_MyScore =	"Mi Puntaje",	//My score
			lng_DescExistNickname	= "Nickname already exists",
			lng_DescInputNickName	= "Por favor, ingrese su apodo"	//Please input your Nickname.
		},
	};

	/// <summary>
	/// Sets localeKind from Application.systemLanguage. The chain compares enum names as strings,
	/// which gives the same result as comparing the SystemLanguage values, because each member name
	/// is distinct. Only exact names match. SystemLanguage.ChineseSimplified and ChineseTraditional
	/// are separate members with their own names, so each is tested beside Chinese. English and
	/// every other language not listed fall through. There is no final else, so an unmatched
	/// language leaves localeKind as it was. Any text picked before this runs reflects the earlier
	/// value of localeKind. Calling it again gives the same result for the same device setting.
	/// </summary>
	public static void DetectLocaleInfo()
	{
		// Read once and reused in every comparison below. ToString on an enum value yields its
		// member name, e.g. SystemLanguage.German gives "German". The right-hand sides produce the
		// names to compare against in the same way.
		string lang_str = Application.systemLanguage.ToString();

		// The branches are mutually exclusive, so at most one assignment runs. Every name tested
		// is different, so their order affects only how many comparisons run, not the result.
		if ( lang_str == SystemLanguage.Chinese.ToString() || lang_str == SystemLanguage.ChineseSimplified.ToString() || lang_str == SystemLanguage.ChineseTraditional.ToString() )
		{
			// The Chinese strings are the first entry of LangDataInfos.
			localeKind = LANG_KIND.LNG_CHINESE;
		}
		else 
		if ( lang_str == SystemLanguage.Korean.ToString() )
		{
			// The Korean strings are the second entry of LangDataInfos.
			localeKind = LANG_KIND.LNG_KOREAN;
		}
		else
		if ( lang_str == SystemLanguage.German.ToString() )
		{
			// The German strings are the third entry of LangDataInfos.
			localeKind = LANG_KIND.LNG_GERNAM;
		}
		else
		if ( lang_str == SystemLanguage.Spanish.ToString() )
		{
			// The Spanish strings are the fourth entry of LangDataInfos. The ninth entry repeats
			// most of the same Spanish text as separate literals, so a change to one does not
			// reach the other.
			localeKind = LANG_KIND.LNG_SPANISH;
		}
		else
		if ( lang_str == SystemLanguage.French.ToString() )
		{
			// The French strings are the fifth entry of LangDataInfos.
			localeKind = LANG_KIND.LNG_FRENCH;
		}
		else
		if ( lang_str == SystemLanguage.Italian.ToString() )
		{
			// The Italian strings are the sixth entry of LangDataInfos.
			localeKind = LANG_KIND.LNG_ITALIAN;
		}
		else
		if ( lang_str == SystemLanguage.Russian.ToString() )
		{
			// The Russian strings are the seventh entry of LangDataInfos.
			localeKind = LANG_KIND.LNG_RUSSIAN;
		}
		else
		if ( lang_str == SystemLanguage.Japanese.ToString() )
		{
			// The Japanese strings are the eighth entry of LangDataInfos. This is the last
			// language this method can select; no branch here picks a kind for the ninth entry.
			localeKind = LANG_KIND.LNG_JAPANESE;
		}
	}
}
