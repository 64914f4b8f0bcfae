using System;
using System.Collections.Generic;
using UnityEngine;
using Prime31;
using UnityEngine.SceneManagement;

public static class NoodleFlurryHandler
{
    
    // Main Events
    public static string flurryAPIKey = "YOUR_FLURRY_API_KEY";
	

    // Eventos 
    public static void StartFlurry() {
        
        // Flurry
        #if USE_FLURRY        
        FlurryAnalytics.startSession( flurryAPIKey, true /* Debug output */);
        #endif

    }

	public static void AdShown( string type )
	{
        
        // Flurry
        #if USE_FLURRY

        string evento = "Ad Shown";
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("type", type );
        FlurryAnalytics.logEvent( evento, parameters );
        
        #endif
	}

    public static void AdClicked( string type)
	{
        
        #if USE_FLURRY

        string evento = "Ad Clicked";
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("type", type );
        FlurryAnalytics.logEvent( evento, parameters );

        #endif
	}
	
	public static void freeLivesClaimed(int number)
	{
        
        #if USE_FLURRY

        string evento = "Free Lives Claimed";
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("number", number.ToString() );
        FlurryAnalytics.logEvent( evento, parameters );

        #endif
	}
	
	public static void adsEnabled()
	{
        
        #if USE_FLURRY

        string evento = "Ads Enabled";
        FlurryAnalytics.logEvent(evento, false);
        
        #endif
	}
	
	public static void incentivizedLivesButtonPressed()
	{
        
        #if USE_FLURRY

        string evento = "Incentivized Lives Button Pressed";
        FlurryAnalytics.logEvent(evento, false);
        
        #endif
	}
	
	public static void purchaseInfiniteButtonPressed()
	{
        
        #if USE_FLURRY

        string evento = "Purchase Infinite Button Pressed";
        FlurryAnalytics.logEvent(evento, false);
        
        #endif
	}
	
	public static void infinitePurchased()
	{
        
        #if USE_FLURRY

        string evento = "Infinite Lives Purchased";
        FlurryAnalytics.logEvent(evento, false);

        #endif
	}
	
	// Main events
	
	public static void completeLevel( int world, int level )
	{
        #if USE_FLURRY

        string evento = "Level Completed";
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("level", world + "-" + level );
        FlurryAnalytics.logEvent( evento, parameters );

        #endif
	}
	
	public static void completeLevelPinyata( int world, int level )
	{
        #if USE_FLURRY

        string evento = "Pinyata-Level Completed";
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("level", world + "-" + level );
        FlurryAnalytics.logEvent( evento, parameters );

        #endif
	}
	
	public static void firstCompleteLevel( int world, int level )
	{
        
        #if USE_FLURRY

        string evento = "Level First Completed";
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("level", world + "-" + level );
        FlurryAnalytics.logEvent( evento, parameters );

        #endif
	}

    public static void firstCompleteLevelPinyata( int world, int level )
    {

        #if USE_FLURRY

        string evento = "Pinyata-Level First Completed";
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("level", world + "-" + level );
        FlurryAnalytics.logEvent( evento, parameters );

        #endif
    }
	
	public static void lostLife( int world, int level )
	{
        
        #if USE_FLURRY

        string evento = "Lost Life";
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("level", world + "-" + level );
        FlurryAnalytics.logEvent( evento, parameters );

        #endif
	}

    public static void lostLifePinyata( int world, int level )
    {

        #if USE_FLURRY

        string evento = "Pinyata-Lost Life";
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("level", world + "-" + level );
        FlurryAnalytics.logEvent( evento, parameters );

        #endif
    }
	
	public static void ShowRateGamePopup()
	{
		GestorPartida gp = GameObject.Find("/GestorPartida").GetComponent<GestorPartida> ();
		int numNivelesConPuntos = gp.PuntuacionesNivelesEscenarioSel().Count;
		if( GestorPartida.tipoJuegoSel == (int)GestorPartida.TipoJuego.Pinyata )
			numNivelesConPuntos = gp.PuntuacionesNivelesPinyataEscenarioSel().Count;


        string lastAsked = PlayerPrefs.GetString("timeAsked");
        DateTime lastAskedDate = new DateTime();
        if (lastAsked != string.Empty)
            lastAskedDate = DateTime.Parse(lastAsked);

		if (GestorPartida.escenarioSel > 0 || numNivelesConPuntos > 15)
		{
			if (DateTime.Now.Subtract( lastAskedDate ).TotalHours > 24)
			{
                PlayerPrefs.SetString("timeAsked", DateTime.Now.ToString());
               EtceteraAndroid.askForReviewNow( Idioma.Texto( "review-Title", true ), Idioma.Texto( "review-Text", true ), false);
		    }
        }
	}

	public static bool  SupportsNativeReviews()
	{
		bool supported = false;
        
		return supported;
	}

}
