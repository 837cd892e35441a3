/// <summary>
/// Keeps display texts in one static key-to-text table and hands them out by key. Get fills the
/// table on first use by calling Init, which empties it and passes Global.language to
/// CreateLanguageHashtables. That method adds the German set for "de" and the English set for any
/// other value, then adds three signal abbreviations that both languages share. A lookup that
/// misses returns a marker string naming the key instead of throwing. Get refills only an empty
/// table, so a new Global.language value takes effect only after Init is called again.
/// </summary>
public class LNG {

	/// <summary>
	/// Every other member is static, so an instance carries no state of its own, and creating one
	/// neither loads nor changes the table.
	/// </summary>
	public LNG() {}

	/// <summary>
	/// Rebuilds the whole table for the current language. Call it again after Global.language
	/// changes; Get will not do it, because it only refills a table whose count is zero.
	/// </summary>
	public static void Init()
	{
		// Clearing first is required because Hashtable.Add throws ArgumentException on a key that
		// is already present. Without this line a second Init would fail on the very first entry,
		// GAME_TITLE, and leave the old language in place.
		LanguageText.Clear ();
		// Global.language is read at the moment of the call, not stored. The switch in
		// CreateLanguageHashtables compares it case-sensitively, so "de" selects German while
		// "DE", "en" or null all fall to the English branch.
		CreateLanguageHashtables(Global.language);			
	}
	
	/// <summary>
	/// Returns the text for sKey in the language that was loaded by the last fill. The returned
	/// string is the stored value unchanged: rich-text tags, "\n" breaks and placeholder tokens
	/// such as {1} or # are left for the caller to handle.
	/// </summary>
	public static string Get(string sKey)
	{
		// A zero count is the only signal that the table has not been filled yet. Once any entry
		// exists, Get never reloads, even if the language setting has changed since.
		if (LanguageText.Count == 0)
		{
			// This call sits outside the try block, so an exception raised while filling the
			// table, such as ArgumentException from a key added twice in one branch, reaches the
			// caller of Get instead of being turned into the marker text.
			Init();
		}

		// The try block covers only the lookup and the cast; its catch turns those failures into
		// the same marker text that a missing key produces.
		try{
			// The Hashtable indexer returns null for an absent key rather than throwing, and
			// casting null to string succeeds, so a missing key arrives here as a null string.
			// Keys are compared exactly, so "game_title" does not find GAME_TITLE.
			string lngstring = (string)(LanguageText[sKey]); 
			
			// Null covers two cases: a key that was never added, and a key that was added with a
			// null value, as happens to a copied entry whose source key did not exist when it was
			// copied.
			if (lngstring == null) 
			{
				// The marker embeds the requested key so a missing entry is visible on screen.
				// Example: Get("MENU_HINT4") finds no entry, because the hint keys skip from 3 to
				// 5, and returns "!!Key = MENU_HINT4 not found!!".
				lngstring = "!!Key = " + sKey + " not found!!";
			}
			// A found value goes back as is; no trimming, formatting or fallback to the other
			// language takes place.
			return lngstring;
		}catch(System.Exception){
			return "!!Key = " + sKey + " not found!!";
		}
	}


	/// <summary>
	/// Single shared store for all callers, keyed by string and holding strings. It starts empty,
	/// which is what makes the first Get trigger Init; only Init and CreateLanguageHashtables write
	/// to it.
	/// </summary>
	private static System.Collections.Hashtable LanguageText = new System.Collections.Hashtable();

	/// <summary>
	/// Adds one language's entries and then the shared ones. Its precondition is a table that holds
	/// none of the keys it adds, which Init meets by clearing first; any key already present stops
	/// the fill with ArgumentException, leaving the entries added so far in place.
	/// </summary>
	private static void CreateLanguageHashtables(string sLanguage)
	{
		
		// Exactly one case label exists, so the choice is binary: "de" loads German and every
		// other value, including null, loads English. A new language needs its own case with the
		// full key set, or its lookups fall to the English text.
		switch(sLanguage)
		{
		// The German branch. A key added here and not in the default branch makes Get return the
		// marker text when English is loaded, and the reverse holds as well, so entries should be
		// added to both branches together.
		case "de":
			// Keys must be unique within this branch; a second Add with the same key throws and
			// aborts the fill at that point. Key spelling is matched exactly, so callers must use
			// names such as GUI_USE_EXISTINT_PROFILE and GUI_JOIN_RPIVATE_CONTEST as written here.
			LanguageText.Add("GAME_TITLE", "RailCo Zug Simulator"); 
			LanguageText.Add("GUI_TITLE_1", "Bitte Namen eingeben");
			LanguageText.Add("MENU_BT_WARNING", "Warnung");
			// Umlauts, ß, arrows and the subscript in CO₂ are stored as literal characters, so the
			// source file must keep an encoding that preserves them or the displayed text changes.
			LanguageText.Add("GUI_TITLE_2", "Hauptmenü");
			LanguageText.Add("MENU_BT_CONTROLS", "Steuerung");
			LanguageText.Add("GUI_MISSION", "Ziel");
			LanguageText.Add("GUI_TITLE_3", "Strecke und Zug wählen");
			LanguageText.Add("GUI_TITLE_7", "Ranglisten");
			LanguageText.Add("GUI_TITLE_15", "Errungenschaften");
			LanguageText.Add("GUI_TITLE_16", "Wettbewerb Regeln");
			// The trailing colon is part of the value, so whatever shows this label next to an
			// input gets the punctuation from the table rather than adding its own.
			LanguageText.Add("LOGIN_NAME", "Lokführer Name:");
			LanguageText.Add("LOADING", "Laden ...");
			LanguageText.Add("GUI_TITLE_14", "Bitte Warten");
			LanguageText.Add("STARTGAME", "Spiel starten");
			LanguageText.Add("INFO", "Informationen");
			LanguageText.Add("MAXENERGYSAVE", "Maximale Ersparnis: ");
			LanguageText.Add("GUI_STATS_KM_DRIVEN", "Gefahrene km");
			LanguageText.Add("GUI_STATS_TRIPS", "Erfolgreiche Fahrten");
			LanguageText.Add("GUI_STATS_KWH_SAVED", "kWh eingespart");
			LanguageText.Add("GUI_STATS_PLAYTIME", "Stunden gespielt");
			LanguageText.Add("GUI_SCORE_STATS_COMBINED", "Kombiniert");
			LanguageText.Add("GUI_SCORE_STATS_TIME", "Zeit");
			LanguageText.Add("GUI_SCORE_STATS_ENERGY", "Energie");
			LanguageText.Add("GUI_CONTEST", "Wettbewerb");
			// The arrow character is part of the stored value; both axis labels carry it, so the
			// direction hint comes from the text, not from any drawing code.
			LanguageText.Add("GUI_STATS_GRAPH_AXIS_Y", "Punkte →");
			LanguageText.Add("GUI_STATS_GRAPH_AXIS_X", "Fahrten →");
			// The count of ten appears only as literal text; changing how many trips are evaluated
			// does not update this label.
			LanguageText.Add("GUI_RECENTRESULTS", "Ergebnisse der letzten 10 Fahrten");
			LanguageText.Add("GUI_CONTEST_QUALIFIED", "Sie haben sich qualifiziert!");
			LanguageText.Add("GUI_CURRENT_CONTEST", "Aktueller Wettbewerb");
			LanguageText.Add("GUI_CURRENT_CONTEST_DESC", "Im Moment findet kein Wettbewerb statt.");
			LanguageText.Add("GUI_JOIN_RPIVATE_CONTEST", "Geschlossener Wettbewerb mit Passworteingabe");
			LanguageText.Add("GUI_ENERGYEFFICIENTDRIVING", "Effizientes Fahren");
			LanguageText.Add("GUI_ZUGSICHERUNG", "Zugsicherung");
			LanguageText.Add("GUI_BEFEHL", "Befehl");
			LanguageText.Add("GUI_FREI", "Frei");
			LanguageText.Add("GUI_WACHSAM", "Wachsam");
			LanguageText.Add("GUI_TRACTION", "Zugkraft");
			LanguageText.Add("GUI_ENERGYDISPLAY", "Energieanzeige");
			LanguageText.Add("GUI_BRAKE", "Bremse");
			LanguageText.Add("GUI_DOORCONTROLS", "Türsteuerung");
			LanguageText.Add("GUI_TRACK", "Strecke");
			LanguageText.Add("GUI_ROUTEBOX", "Fahrplan");
			LanguageText.Add("GUI_TOPOGRAPHY", "Topografie");
			LanguageText.Add("GUI_MAXIMUM", "Maximal");
			LanguageText.Add("TUTORIAL", "Tutorial");
			// Profile and transfer-code texts sit together here; GUI_TRANSFER_CODE_INVALID and
			// GUI_CODE_INVALID are separate keys, so changing one wording leaves the other
			// untouched.
			LanguageText.Add("GUI_USE_EXISTINT_PROFILE", "Bestehendes Profil nutzen");
			LanguageText.Add("GUI_TRANSFER_CODE", "Transfer Code");
			LanguageText.Add("GUI_TRANSFER_CODE_INVALID", "Transfer Code ungültig!");
			LanguageText.Add("GUI_TRANSFER_CODE_EXPLAIN", "Mit dem Transfer Code kann man ein Profil auf mehreren Geräten verwenden oder es wiederherstellen.");
			LanguageText.Add("GUI_NAME_ALREADY_IN_USE", "Name bereits vergeben!");
			LanguageText.Add("GUI_CODE_INVALID", "Ungültiger Transfer Code!");
			LanguageText.Add("GUI_LOGIN_FAILED", "Login fehlgeschlagen!");
			LanguageText.Add("GUI_WWW_ERROR", "Server nicht erreichbar!");
			// The value includes a rich-text color tag, so the red coloring travels with the
			// string and is lost if it is shown by something that prints tags literally.
			LanguageText.Add("GUI_PASSWORD_INVALID", "<color=red>Passwort ungültig!</color>");
			// The embedded "\n" splits the title into two lines; line breaks in these values are
			// fixed per language, not computed from the available width.
			LanguageText.Add("GUI_CONTEST_HIGHSCORES", "Wettbewerb\nHighscores");
			// Tutorial step bodies follow. Most have a partner key with the same stem plus _TITLE,
			// such as TUTORIAL_BRAKE and TUTORIAL_BRAKE_TITLE, but TUTORIAL_HIGHSCORE has none, so
			// Get("TUTORIAL_HIGHSCORE_TITLE") returns the marker text.
			LanguageText.Add("TUTORIAL_START", "Ziehen Sie den linken Hebel nach oben, um den Zug zu beschleunigen.");
			LanguageText.Add("TUTORIAL_PRESIGNAL", "Das gelbe Vorsignal rechts kündigt einen kommenden Halt an.\n\nBestätigen Sie diesen mit der Wachsam-Taste.");
			LanguageText.Add("TUTORIAL_TRAIN_SAFETY", "Auf anderen Strecken können die Tasten \"Befehl\", \"Frei\" oder \"Wachsam\" blinken. Achten Sie auf die entsprechenden Hinweise.");
			LanguageText.Add("TUTORIAL_BRAKE", "Bremsen Sie rechtzeitig, um am Ende des Bahnsteigs anzuhalten.");
			LanguageText.Add("TUTORIAL_BRAKE_ENERGY", "Beim Bremsen speisen Sie Energie ins Netz zurück. Die Energieanzeige links unten zeigt die verbrauchte Energie (+ kWh) und die zurückgespeiste Energie (- kWh) an.");
			// The kilometer value is literal text written with the German decimal comma, "0,2",
			// while the English branch writes "0.2"; no number formatting is applied here.
			LanguageText.Add("TUTORIAL_HEKTOMETER",	"Die weiße Hektometertafel rechts zeigt an, dass Sie sich gerade bei km 0,2 der Strecke befinden.");
			LanguageText.Add("TUTORIAL_LETCOAST", "Nehmen Sie die Zugkraft zurück, um Energie zu sparen und um die Höchstgeschwindigkeit einzuhalten. Ansonsten erfolgt eine Zwangsbremsung.");
			LanguageText.Add("TUTORIAL_SPEED_CHANGE", "Die blinkende Zahl im Fahrplan zeigt Ihnen einen nahenden Wechsel der Höchstgeschwindigkeit an. Klappen Sie den Fahrplan aus, um weitere Infos zu erhalten!");
			LanguageText.Add("TUTORIAL_HIGHSCORE", "Ihr Highscore setzt sich aus Ihren Punkten für Energieeinsparung und Pünktlichkeit zusammen.");
			LanguageText.Add("TUTORIAL_TOPOGRAFIE", "Die Topografie Karte oben stellt den Höhenverlauf der Strecke dar.\nDer grüne Strich zeigt die aktuelle Position Ihres Zuges auf der Strecke.");
			LanguageText.Add("TUTORIAL_DRIVETABLE",	"Im Fahrplan links unten werden Zielort, Ankunftszeit und die aktuelle Uhrzeit angezeigt. Darunter steht die zugelassene Höchstgeschwindigkeit.");
			LanguageText.Add("TUTORIAL_INTRO", "Ziel des Spiels ist es, pünktlich anzukommen und möglichst viel Energie einzusparen!");
			// Title entries for the tutorial bodies above; the stem before _TITLE must match its
			// body key character for character for the pair to line up.
			LanguageText.Add("TUTORIAL_START_TITLE", "Anfahren");
			LanguageText.Add("TUTORIAL_PRESIGNAL_TITLE", "Signal");
			LanguageText.Add("TUTORIAL_TRAIN_SAFETY_TITLE", "Weitere Befehle");
			LanguageText.Add("TUTORIAL_BRAKE_TITLE", "Bremsen");
			LanguageText.Add("TUTORIAL_BRAKE_ENERGY_TITLE", "Energierückspeisung");
			LanguageText.Add("TUTORIAL_HEKTOMETER_TITLE", "Hektometertafel");
			LanguageText.Add("TUTORIAL_LETCOAST_TITLE", "Energiesparen");
			LanguageText.Add("TUTORIAL_SPEED_CHANGE_TITLE",	"Geschwindigkeitswechsel");
			LanguageText.Add("TUTORIAL_TOPOGRAFIE_TITLE", "Topografie Karte");
			LanguageText.Add("TUTORIAL_DRIVETABLE_TITLE", "Fahrplan");
			LanguageText.Add("TUTORIAL_INTRO_TITLE", "Willkommen im Tutorial");
			// Column headings for the timetable; all four keys share the DRIVETABLE_ prefix and
			// exist in both branches.
			LanguageText.Add("DRIVETABLE_MAX_SPEED", "Max. Geschw.");
			LanguageText.Add("DRIVETABLE_LOCATION", "Betriebsstelle");
			LanguageText.Add("DRIVETABLE_ARRIVAL", "Ankunft");
			LanguageText.Add("DRIVETABLE_DEPARTURE", "Abfahrt");
			LanguageText.Add("MENU_BT_WEATHER", "Wetter");
			LanguageText.Add("MENU_BT_TRAIN", "Zug:");
			LanguageText.Add("MENU_BT_TRACK_HS", "Strecke:");
			LanguageText.Add("MENU_BT_RAIN", "Regen");
			LanguageText.Add("MENU_BT_TRAINSELECT", "Zugauswahl");
			LanguageText.Add("MENU_BT_TRACKSELECT", "Strecke auswählen");
			// The "&\n" puts the two words of this menu title on separate lines; the English value
			// is the single word "Tips", so the two languages differ in line count.
			LanguageText.Add("GUI_TITLE_4", "Tipps &\nTricks");
			LanguageText.Add("MENU_BT_TRACK", "Die Strecke");
			LanguageText.Add("MENU_CREDITS", "Credits");
			LanguageText.Add("WAITING_FOR_SERVER", "Login\nWarte auf Server...");
			// Long words are hyphenated by hand with "-\n" to fit narrow titles, for example
			// "Energie-", "werte im", "Vergleich" becomes three lines.
			LanguageText.Add("GUI_TITLE_6",	"Energie-\nwerte im\nVergleich");
			LanguageText.Add("GUI_TITLE_5",	"Hinweise\nzum Spiel");
			LanguageText.Add("GUI_TITLE_12", "Energie-\neffiziente\nZüge");
			LanguageText.Add("GUI_TITLE_17", "Login");
			LanguageText.Add("GUI_TITLE_18", "Profil");
			LanguageText.Add("GUI_TITLE_19", "Wettbewerb");
			LanguageText.Add("GUI_TITLE_20", "Statistiken");
			// One long value holding several paragraphs separated by "\n\n"; the whole text is
			// returned as a single string.
			LanguageText.Add("ENERGY_TRAIN_COMPARE", "Die Lokführer der RailCo sind wahre Klimaschützer!\n\nDenn sie werden regelmäßig in energieeffizienter Fahrweise geschult. Bis zu 10 Prozent Energie kann so auf einer Strecke eingespart werden. Dazu zählt auch der Einsatz der Rückspeisetechnik beim Bremsen. Bremsenergie wird dabei in Strom umgewandelt und fließt in die Oberleitung zurück. Den recycelten Strom nutzen andere Züge weiter. Mit Blick auf die Uhr, kann man den Zug auch einfach mal ausrollen lassen.\n\nDas spart nicht nur Energie sondern bedeutet auch weniger CO₂-Ausstoß!");
			// The display text and its link are separate entries: the _TXT value shows an address
			// inside a color tag, while the _LINK value holds the address to open. Editing one
			// does not change the other.
			LanguageText.Add ("SCORE_DISPLAY_NEW_TXT", "Mehr zu den grünen Projekten der RailCo finden Sie hier: <color=\"#656AFFFF\">www.rail-operator.example/gruen</color>");
			LanguageText.Add ("SCORE_DISPLAY_NEW_LINK", "http://www.rail-operator.example/gruen");
			// Rotating texts numbered 0 to 5. Only numbers 0, 1 and 2 have a matching
			// SCORE_DISPLAY_RND_LINK_ key, so a lookup of SCORE_DISPLAY_RND_LINK_3 returns the
			// marker text.
			LanguageText.Add ("SCORE_DISPLAY_RND_TXT_0", "Wie umweltfreundlich sind Sie mit der Bahn unterwegs? Erfahren Sie mehr unter <color=\"#656AFFFF\">www.rail-travel.example/gruen</color>");
			LanguageText.Add ("SCORE_DISPLAY_RND_TXT_1", "Unsere grünsten Bahnhöfe stellen sich vor: <color=\"#656AFFFF\">www.rail-operator.example/gruenerbahnhof</color>");
			LanguageText.Add ("SCORE_DISPLAY_RND_TXT_2", "Was macht die Züge der RailCo zu Klimaschützern? Erfahren Sie mehr: <color=\"#656AFFFF\">www.rail-operator.example/energieeffizienz</color>");
			// The kWh figures in texts 3 to 5 are literal and repeat values listed under
			// MENU_ENERGY2, so a change to one set of numbers needs the same change in the other.
			LanguageText.Add ("SCORE_DISPLAY_RND_TXT_3", "Zum Vergleich: Eine Waschmaschine verbraucht durschnittlich 260 kWh pro Jahr. Weitere Vergleichswerte finden Sie im Menü!");
			LanguageText.Add ("SCORE_DISPLAY_RND_TXT_4", "Zum Vergleich: Ein LED-Fernseher verbraucht durschnittlich 65 kWh pro Jahr. Weitere Vergleichswerte finden Sie im Menü!");
			LanguageText.Add ("SCORE_DISPLAY_RND_TXT_5", "Zum Vergleich: Ein Elektro-Backofen verbraucht durschnittlich 80 kWh pro Jahr. Weitere Vergleichswerte finden Sie im Menü!");
			// Link values for texts 0 to 2, in the same index order as the texts above.
			LanguageText.Add ("SCORE_DISPLAY_RND_LINK_0", "http://www.rail-operator.example/gruen");
			LanguageText.Add ("SCORE_DISPLAY_RND_LINK_1", "https://www.rail-operator.example/de/nachhaltigkeit/oekologie/klimaschutz_neu/11873950/energieeffizienz_stationaer.html");
			LanguageText.Add ("SCORE_DISPLAY_RND_LINK_2", "http://www.rail-operator.example/de/nachhaltigkeit/oekologie/klimaschutz_neu/11873948/energieeffizienz_fahren.html");
			LanguageText.Add("MENU_BT_HIGHSCORE", "Highscore");
			LanguageText.Add("MENU_BT_MANUAL", "Anleitung");
			LanguageText.Add("MENU_BT_OK", "Ok");
			LanguageText.Add("MENU_BT_STARTGAME", "Starte Spiel");
			LanguageText.Add("MENU_BT_BACK", "Zurück");
			LanguageText.Add("MENU_BT_PLAYAGAIN", "Nochmal spielen");
			LanguageText.Add("MENU_BT_RESTART", "Spiel neustarten");
			LanguageText.Add("MENU_BT_MAINMENU", "Hauptmenü");
			LanguageText.Add("MENU_BT_LOGIN", "Login");
			LanguageText.Add("MENU_BT_OPTIONS", "Optionen");
			LanguageText.Add("MENU_BT_TIPPS", "Tipps");
			LanguageText.Add("MENU_BT_DESCRIPTION", "Beschreibung");
			LanguageText.Add("MENU_BT_LONG_DESCRIPTION", "Ausführliche Beschreibung");
			LanguageText.Add("MENU_BT_ENERGYCOMPARE", "Energievergleich");
			LanguageText.Add("MENU_BT_YOURSCORE", "Ihr Ergebnis");
			// Train labels are identical in both branches but still stored in each, since each
			// branch must supply its full key set on its own.
			LanguageText.Add("MENU_BT_TRAIN_ICE", "ICE");
			LanguageText.Add("MENU_BT_TRAIN_IC", "IC");
			LanguageText.Add("MENU_BT_TRAIN_RE", "RE");
			LanguageText.Add("MENU_BT_TRAIN_RB", "RB");
			LanguageText.Add("GUI_TITLE_9", "Pause");
			// PAUSE_DESC and MENU_PAUSE_DESC differ only in the control they tell the player to
			// use, an on-screen arrow versus the Escape key.
			LanguageText.Add("PAUSE_DESC", "Wollen Sie die Zugfahrt fortsetzen?\nDann drücken Sie auf den Pfeil.");
			LanguageText.Add("MENU_PAUSE", "Pause");
			LanguageText.Add("MENU_PAUSE_DESC", "Wollen Sie die Zugfahrt fortsetzen?\nDann drücken Sie Escape.");
			// The separator between the two words is wrapped in its own grey color tag, so only
			// that character is tinted.
			LanguageText.Add("GUI_IMPRINT", "Impressum <color=\"grey\">|</color> Datenschutz");
			LanguageText.Add("GUI_PRIVACYPOLICY", "<color=\"blue\">Datenschutzerklärung (externer link)</color>");
			LanguageText.Add("CONDITIONS_OF_PARTICIPATION", "<color=\"blue\">Teilnahmebedingungen</color>");
			LanguageText.Add("READ_MORE", "<color=\"blue\">Weiterlesen</color>");
			// A single long value in which "\n\n" separates the paragraphs; nothing in it is split
			// into further keys.
			LanguageText.Add("MENU_CONTEST_READMORE", "Teilnahmeberechtigt sind alle natürlichen Personen, außer Mitarbeiter des RailCo Konzerns und der Agenturen, die an der Erstellung des Simulators mitgewirkt haben. Teilnehmen kann jeder Spieler, der mit dem RailCo Zug Simulator das 3. Level erfolgreich abgeschlossen, zum Zeitpunkt des Abschlusses den höchsten Einsparwert seiner Zuggattung erzielt hat (Highscore) und anschließend seine E-Mail Adresse angibt. Für die Teilnahme und Registrierung am Wettbewerb ist eine störungsfreie Internetverbindung erforderlich, da ansonsten die Highscorewerte nicht übermittelt werden können.\n\nApple ist in keiner Weise an dem Wettbewerb beteiligt.");
			LanguageText.Add("MENU_LOWFPS", "Kontrollieren Sie, dass Ihr Rechner eine 3D-fähige Grafikkarte hat und keine aufwendigen Programme im Hintergrund offen sind. Ansonsten kann es sein, dass Ihr Rechner das Spiel nicht flüssig wiedergibt.");
			
			// The pieces join into one value with "+". Each piece ends in "\n" so it becomes its
			// own display line, and the last piece has none, so the text ends without a trailing
			// blank line.
			LanguageText.Add("IMPRINT_PART_1",
				"ZalveRel AG\n" +
				"Musterstraße 1\n" +
				"12345 Musterstadt\n" +
				"AG Musterstadt HRB 00000\n" +
				"Ust Idnr.: DE 000000000\n\n" +
				"Die ZalveRel wird vertreten durch den Vorstand:\n" + 
				"Dr. Max Mustermann (Vorsitzender), Erika Beispiel, Hans Muster, \n" + 
				"Prof. Dr. Anna Probe, Karl Platzhalter, Lena Vorlage"
				);
			
			// The final sentence wraps one word in a color tag, but this key stores no address for
			// it; any link behavior for that word has to be supplied separately.
			LanguageText.Add("IMPRINT_PART_2",
				"Informationen zum Thema Umweltschutz bei der RailCo finden\n" +
                "Sie unter: <color=\"#656AFFFF\">www.rail-operator.example/gruen</color>\n\n" +
				"Bei Fragen und Anmerkungen zu dieser App-Anwendung\n" +
				"des RailCo-Konzerns wenden Sie sich bitte an\n" +
                "umwelt@rail-operator.example.\n\n" +
				"Die Datenschutzhinweise finden Sie <color=\"#656AFFFF\">hier</color>."
			);
			
			// A long multi-section text built from concatenated pieces, with section headings in
			// bold tags and "\n\n" between sections. The German text has seven numbered sections
			// and the English one eight, so the two values do not map line for line.
			LanguageText.Add("PRIVACY_POLICY", 
				"Wir verstehen Datenschutz als kundenorientiertes Qualitätsmerkmal\n\n" +
				"Eine Nutzung unserer Internetseiten ist grundsätzlich ohne Angabe personenbezogener Daten möglich. " +
				"Sofern Sie besondere Services unseres Unternehmens über unsere Internetseite in Anspruch nehmen möchten oder Sie über unsere Internetseite eine Reise buchen, kann jedoch eine Verarbeitung personenbezogener Daten erforderlich werden. " +
				"Ist die Verarbeitung personenbezogener Daten erforderlich und besteht für eine solche Verarbeitung keine gesetzliche Grundlage (z.B. die Durchführung einer vertraglichen Vereinbarung), bitten wir Sie um Ihre Einwilligung.\n" +
				"Mit diesem Hinweis  informieren wir Sie darüber, welche Daten wir von Ihnen erheben, wie wir sie nutzen und wie Sie der Datennutzung widersprechen können:\n\n" +
				"<b>1. Wer ist verantwortliche Stelle für die Datenerhebung und -verarbeitung?</b>\n\n" +
				"Die ZalveRel AG erhebt und verarbeitet Ihre Daten als verantwortliche Stelle.\n"+
				"Die bestellte Datenschutzbeauftragte ist Frau Jana Exempel. Sollten Sie Fragen, Anregungen und/oder Kritik in Bezug auf die App RailCo Zug Simulator haben, so kontaktieren Sie bitte:\n" +
				"ZalveRel AG\n" +
				"RailCo Umwelt\n" +
				"Musterstraße 1\n" +
				"12345 Musterstadt\n" +
				"E-Mail an: umwelt@rail-operator.example\n\n" +
				"Für Fragen und Anregungen zum Datenschutz können Sie eine E-Mail richten an datenschutz@rail-operator.example\n\n" +
				"<b>2. Welche Daten erheben wir und wie und warum verarbeiten wir Ihre Daten?</b>\n\n" +
				"Wir erheben und verarbeiten Ihre Daten ausschließlich zu bestimmten Zwecken. Diese können sich aus technischen Notwendigkeiten, vertraglichen Erfordernissen oder ausdrücklichen Nutzerwünschen ergeben. \n" +
				"Aus technischen Gründen müssen beim Download der RailCo Zug Simulator bestimmte Daten erhoben und gespeichert werden (das Datum und die Dauer des Besuchs, die genutzten Webseiten, die Erkennungsdaten des verwendeten Browser- und Betriebssystemtyps sowie die Webseite, von der aus Sie uns besuchen).\n\n" +
				"Aus vertraglichen Gründen benötigen wir von Ihnen darüber hinaus personenbezogene Daten, um unsere Leistungen vorzunehmen und die mit Ihnen geschlossenen Vertragsverhältnisse durchführen zu können. Im Einzelnen werden folgende Daten erhoben und verwendet:\n\n" +
				"- Identifikation des Nutzers (Smart-Card ID; Zertifikat; Benutzername o.ä.) \n" +
				"- Zeit der Anfrage \n"+
				"- Übertragenes Datenvolumen \n"+
				"- Aufgerufene Transaktionen (URLs) \n"+
				"- Fehlermeldungen der Authentisierungsverfahren und Anwendungen \n\n"+
				"<b>3. Wie lange werden Ihre Daten gespeichert?</b>\n\n" +
				"Wir speichern Ihre Daten nur so lange, wie sie für die Erfüllung des Zwecks, zu dem sie erhoben wurden (bspw. im Rahmen eines Vertragsverhältnisses), erforderlich sind oder sofern dies gesetzlich vorgesehen ist. So speichern wir im Rahmen eines Vertragsverhältnisses Ihre Daten mindestens bis zur vollständigen Beendigung des Vertrages. Anschließend werden die Daten für die Dauer der gesetzlichen Aufbewahrungsfristen aufbewahrt.\n\n"+
				"<b>4. Welche Rechte haben Nutzerinnen und Nutzer von RailCo Zug Simulator ?</b>\n\n"+
				"- Sie können Auskunft darüber verlangen, welche Daten über Sie gespeichert sind.\n"+
				"- Sie können Berichtigung, Löschung und Einschränkung (Sperrung) Ihrer personenbezogenen Daten verlangen, "+
				"solange dies gesetzlich zulässig und im Rahmen eines bestehenden Vertragsverhältnisses möglich ist. \n"+
				"- Sie haben das Recht, Beschwerde bei einer Aufsichtsbehörde einzulegen. Die für die ZalveRel AG zuständige Aufsichtsbehörde ist: Berliner Beauftragte für Datenschutz und Informationsfreiheit, Friedrichstr.219, 10969 Berlin, E-Mail: mailbox@datenschutz-berlin.de\n"+
				"- Sie haben das Recht auf Übertragbarkeit derjenigen Daten, die Sie uns auf der Basis einer Einwilligung oder eines Vertrages bereitgestellt haben (Datenübertragbarkeit). \n"+
				"- Wenn Sie uns eine Einwilligung zur Datenverarbeitung erteilt haben, können Sie diese jederzeit auf dem-selben Wege widerrufen, auf dem Sie sie erteilt haben. Durch den Widerruf der Einwilligung wird die Rechtmäßigkeit der aufgrund der Einwilligung bis zum Widerruf erfolgten Verarbeitung nicht berührt.\n\n"+
				"Für die Ausübung Ihrer Rechte reicht ein Schreiben auf dem Postweg an:\n" +
				"ZalveRel AG\n" +
				"Musterstraße 1\n" +
				"12345 Musterstadt\n"+
				"oder per E-Mail an datenschutz@rail-operator.example.\n\n" +
				"<b>5. Werden Daten weitergegeben? </b>\n\n" +
				"Für die Vertragsabwicklung ist in der Regel die Einschaltung weisungsabhängiger Auftragsverarbeiter er-forderlich, wie z. B. von Rechenzentrumsbetreibern, Druck- oder Versanddienstleistern oder sonstigen  an der Vertragserfüllung Beteiligten. \n" +
				"Externe Dienstleister, die für uns im Auftrag Daten verarbeiten, werden von uns sorgfältig ausgewählt und vertraglich streng verpflichtet. Die Dienstleister arbeiten nach unserer Weisung, was durch strenge vertrag-liche Regelungen, durch technische und organisatorische Maßnahmen und durch ergänzende Kontrollen sichergestellt wird. \n" +
				"Eine Übermittlung Ihrer Daten erfolgt im Übrigen nur, wenn Sie uns dazu eine ausdrückliche Einwilligung erteilt haben oder aufgrund einer gesetzlichen Regelung.\n" +			
				"Eine Übermittlung in Drittstaaten außerhalb der EU/des EWR oder an eine internationale Organisation findet nicht statt, es sei denn, es liegen angemessene Garantien vor. Dazu gehören die EU-Standardvertragsklauseln sowie ein Angemessenheitsbeschluss der EU-Kommission.\n" +
				"Die Dienstleister arbeiten nach Weisung der ZalveRel AG, was durch strenge vertragliche Regelungen, durch technische und organisatorische Maßnahmen und durch ergänzende Kontrollen sichergestellt wird. Diese externen Dienstleister zählen datenschutzrechtlich daher nicht zu Dritten.\n\n" +
				"<b>6. Aktualisierung des Datenschutzhinweises</b>\n\n" +
				"Wir passen den Datenschutzhinweis an veränderte Funktionalitäten oder geänderte Rechtslagen an. Daher empfehlen wir, den Datenschutzhinweis  in regelmäßigen Abständen zur Kenntnis zu nehmen. Sofern Ihre Einwilligung erforderlich ist oder Bestandteile des Datenschutzhinweises Regelungen des Vertragsverhältnisses mit Ihnen enthalten, erfolgen die Änderungen nur mit Ihrer Zustimmung.\n\n" +
				"<b>7. Anzeige der Weitervermittlung</b>\n\n" +
				"Was passiert bei Links zu externen Seiten?\n" +
				"Mit Anklicken eines weiterführenden Links bewegen Sie sich außerhalb des RailCo Zug Simulators. Der Konzern ZalveRel AG ist somit nicht verantwortlich für den Inhalt, die Dienste oder Produkte, die auf der verlinkten Webseite angeboten werden und auch nicht für den Datenschutz und die technische Sicherheit auf der verlinkten Webseite.\n\n" +
				"Stand Mai 2018\n"
			);
			

			// Result titles for a passed and a failed track use the same stem with a _FAIL suffix.
			LanguageText.Add("GUI_TITLE_10", "Strecke bestanden!");
			LanguageText.Add("GUI_TITLE_10_FAIL", "Strecke nicht bestanden!");
			LanguageText.Add("GUI_TITLE_13", "Game Over");
			LanguageText.Add("GUI_TITLE_11", "Impressum / Datenschutz");
			LanguageText.Add("GUI_TITLE_21", "Datenschutzhinweise");
			LanguageText.Add("MENU_FAILED_STATION_STOP", "Sie hätten an diesem Bahnhof halten müssen!");
			LanguageText.Add("MENU_OUT_OF_TIME", "Sie waren leider zu spät. Versuchen Sie es nochmal!");
			LanguageText.Add("MENU_NOT_GOOD_ENOUGH", "Sie sind zu ineffizient gefahren. Versuchen Sie es nochmal!");
			// {1} is a literal token inside the stored text; Get does not fill it, so the caller
			// must replace it with the saved amount before display.
			LanguageText.Add("MENU_WIN_NEW1", "Sie haben {1} kWh im Vergleich zu einer\nnicht effizienten Fahrt eingespart.");
			// Three labels separated by "\n", so one value fills three lines, in the order energy,
			// time, highscore.
			LanguageText.Add("MENU_WIN_NEW2", "Energiepunkte:\nZeitpunkte:\nHighscore:");
			LanguageText.Add("MENU_WIN_NEXTLEVEL", "Sie haben sich für das nächste Level qualifiziert.");
			// MENU_WIN1, the saved kWh, MENU_WIN2, the saved kg CO₂ and MENU_WIN3 make one sentence.
			LanguageText.Add("MENU_WIN1", "Sie haben ");
			LanguageText.Add("MENU_WIN2", " kWh und ");
			LanguageText.Add("MENU_WIN3", " kg CO₂ im Vergleich zu einer\nnicht effizienten Fahrt eingespart.");
			LanguageText.Add("MENU_FAIL_TOOLATE", "Sie waren leider zu spät.");
			// Spaces are stored as %20 and the hash sign as %23, so the text is already
			// percent-encoded for use in a URL. The {1} token is still raw and has to be replaced
			// before the string is used.
			LanguageText.Add("TWITTER_HIGHSCORE_TWEET", "Ich%20habe%20gerade%20{1}%20kWh%20in%20einer%20Fahrt%20mit%20dem%20RailCo%20Zug%20Simulator%20eingespart!%20%23ZalveRel");
			
			// Messages shown after contest registration and on the general driving screens; each
			// is one self-contained value.
			LanguageText.Add("MENU_HIGHSCORE_CONTEST", "Geschafft!\nSie haben die Registrierung zu unserem Wettbewerb erfolgreich abgeschlossen.");
			LanguageText.Add("MENU_ENERGYEFFICIENTDRIVING", "In den Anzeigen unten links können Sie Ihren Energieverbrauch ablesen. Tipps und Tricks zum energiesparenden Fahren erhalten Sie während der Fahrt und im Menü.\n\nViel Erfolg!");
			LanguageText.Add("MENU_DESCRIPTION", "Ziel ist es, pünktlich anzukommen und möglichst viel Energie zu sparen.\n\nTipps erhalten Sie während der Fahrt und im Menü.");
			// The long description is split into four numbered pages, _0 to _3, each a single
			// value with its own headings and blank-line spacing.
			LanguageText.Add("MENU_LONG_DESCRIPTION_0", "Aufgabe:\nPünktlich am Zielbahnhof ankommen und möglichst viel Energie einsparen!\n\nStrecken:\nEs gibt insgesamt 9 Strecken mit unterschiedlichen Längen und Topografie sowie mit und ohne Zwischenhalten an Bahnhöfen oder Durchfahrten. Nach erfolgreicher Absolvierung einer Strecke wird die nächste Strecke (Level) freigeschaltet.\n\nTutorial und Hinweise:\nTipps zum energieeffizienten Fahren und zu allen wichtigen Funktionen des Spiels erhalten Sie in unserem Tutorial sowie während der Fahrt und im Menü.");
			LanguageText.Add("MENU_LONG_DESCRIPTION_1", "Signal:\nDas gelbe Vorsignal zeigt an, dass sie am kommenden Bahnhof anhalten müssen. Je nach Streckenführung erhalten Sie Hinweise zur Betätigung der entsprechenden Schalter im Führerstand. Die Streckenkilometer können Sie an den weißen Hektometertafeln am rechten Streckenrand ablesen.\n\nFahrplan und Topografiekarte:\nIm ausklappbaren Fahrplan können Sie die An- und Abfahrtszeiten und Zwischenhalte auf den jeweiligen Strecken sowie Hinweise zu den Geschwindigkeitsbegrenzungen ablesen. Die Topografiekarte zeigt, wo Berg- und Talfahrten auf der Strecke liegen.");
			LanguageText.Add("MENU_LONG_DESCRIPTION_2", "Züge:\nWählen Sie zwischen den Zuggattungen ICE, IC, RB und RE.\n\nAuswertung:\nAm Ende der Fahrt wird Ihnen Ihre Energieeinsparung im Vergleich zu einer ineffizienten Zugfahrt in Kilowattstunden angezeigt. Für jede Fahrt erhalten Sie außerdem Energie- und Zeitpunkte. So sehen Sie auf einen Blick, wie Sie im Vergleich zur bestmöglichen Zugfahrt in diesem Level stehen. Im Highscore können Sie sich mit anderen Spielern vergleichen. Wenn Sie zu spät am Bahnhof ankommen, werden Zeitpunkte abgezogen. Zeitabzüge können durch Energiepunkte ausgeglichen werden. Liegt der Highscore unter Null, werden Sie nicht für das nächste Level freigeschaltet.");
			LanguageText.Add("MENU_LONG_DESCRIPTION_3", "Errungenschaften und Statistik:\nWährend Ihrer Fahrten sammeln Sie automatisch Errungenschaften, wenn Sie z.B. alle Züge gefahren sind oder insgesamt 1.000 Kilometer Strecke zurückgelegt haben.\n\nProfil und Statistik:\nMittels eines Transfercodes lässt sich das eigene Spielerprofil (inklusive der erzielten Errungenschaften und Highscores) zur Nutzung der App auf verschiedene Endgeräte übertragen. Eine individuelle Statistik wertet die letzten 10 Zugfahrten grafisch aus.");
			// Copies the current value of page 0 into a second key at fill time. This must stay
			// after the _0 Add: placed earlier, the indexer would return null, null would be
			// stored, and Get("MENU_LONG_DESCRIPTION") would return the marker text.
			LanguageText.Add("MENU_LONG_DESCRIPTION", LanguageText["MENU_LONG_DESCRIPTION_0"]);
			// Two control descriptions separated by a blank line, stored as one value.
			LanguageText.Add("MENU_CONTROLS", "Zugkrafthebel nach oben: Zug beschleunigt\n\nBremshebel nach unten: Zug bremst");
			LanguageText.Add("MENU_ZUGSICHERUNG", "Achten Sie auf die Hinweise während der Fahrt, um die Schalter im Führerstand (Befehl, Frei, Wachsam) zu bedienen.");
			// The "\n" splits the warning at a fixed point; the value ends with a space that is
			// part of the stored text.
			LanguageText.Add("GUI_WEBGL_COOKIE_WARNING", "Bitte sichern Sie Ihren Transfer Code (s. Profil Menü), denn das Zurücksetzen von Browserdaten\nwie z.B. Cookies kann zum Verlust des Profils und dessen Spielfortschritten führen. ");
			// MENU_OF holds only the joining word for phrases such as "3 of 9"; the numbers around
			// it come from the caller.
			LanguageText.Add("MENU_OF", "von");
			LanguageText.Add("MENU_HINT", "Hinweis");
			// Heading for the hint list; the hint keys below run 1, 2, 3, 5, 6, so code that
			// builds MENU_HINT keys from a counter gets the marker text for 4.
			LanguageText.Add("MENU_HINT_HEAD", "So fahren Sie Energie sparend:");
			// Each hint carries its own "\n" at a fixed position, so line wrapping is decided by
			// the text, not by the layout.
			LanguageText.Add("MENU_HINT1", "Fahren Sie möglichst zügig an, um den Zug so lange \nwie möglich rollen zu lassen.");
			LanguageText.Add("MENU_HINT2", "Versuchen Sie die Geschwindigkeit kontinuierlich zu halten.");
			LanguageText.Add("MENU_HINT3", "Nehmen Sie vor dem Scheitelpunkt am Berg die Zugkraft \nzurück, um den Zug bergab rollen zu lassen.");
			LanguageText.Add("MENU_HINT5", "Nehmen Sie vor dem Halt die Zugkraft zurück, \num den Zug ins Ziel rollen zu lassen.");
			LanguageText.Add("MENU_HINT6", "Wenn Sie die (elektrische) Bremse benutzen, speisen \nSie Strom in das Netz zurück.");
			// The first piece ends with a space so the two literals join into one sentence without
			// the words running together.
			LanguageText.Add("MENU_PIRATED",
				"Diese Applikation liegt auf einem unbekannten Server " +
				"und kann deswegen nicht gestartet werden. Bitte melden Sie dies dem Administrator."
				);

			// In-game hint keys run from 2 to 10 with no MENU_INGAME_HINT1 in either branch, so a
			// lookup of that key returns the marker text.
			LanguageText.Add("MENU_INGAME_HINT2", "<color=\"green\">Energiespartipp:\nJetzt langsam Bremsen, um Energie ins Netz zurück zu speisen und am Bahnhof punktgenau zu halten. </color>");
			LanguageText.Add("MENU_INGAME_HINT3", "Sie haben zu früh gehalten. Bitte fahren Sie vor bis zum roten Signal.");
			LanguageText.Add("MENU_INGAME_HINT4", "Bitte drücken Sie die Türöffnung und lassen Sie die Fahrgäste ein- und aussteigen. Schließen Sie die Türen, sobald die Türöffnung grün aufleuchtet.");
			LanguageText.Add("MENU_INGAME_HINT5", "Halten Sie beim Vorbeifahren die „Befehl“ Taste gedrückt, um das gestörte Signal passieren zu können. Die Höchsgeschwindigkeit zur Vorbeifahrt beträgt 40 km/h.");
			LanguageText.Add("MENU_INGAME_HINT6", "Bringen Sie beide Hebel in Nullstellung, um wieder beschleunigen zu können.");
			LanguageText.Add("MENU_INGAME_HINT7", "Bitte den Kippschalter „Frei“ betätigen, um weiterzufahren. Die Fahrdiensleitung wurde kontaktiert.");
			// Two tokens appear with {2} before {1}: {1} stands next to the kilometer mark and {2}
			// next to the speed, so replacement must match each token by name, not by the order
			// the values are supplied.
			LanguageText.Add("MENU_INGAME_HINT8", "Maximalgeschwindigkeit: {2}\n(ab km {1})");
			LanguageText.Add("MENU_INGAME_HINT9", "An diesem Bahnhof ist kein Halt geplant.");
			// Short form of HINT8 with the same {2} and {1} tokens in the same roles, laid out
			// over two lines.
			LanguageText.Add("MENU_INGAME_HINT10", "Maximal {2}\nab km {1}");
			
			// Energy-saving hint keys are 0, 1, 2, 3, 5, 8b and 8, so numbers 4, 6 and 7 return
			// the marker text. Each green hint carries its own opening and closing color tag.
			LanguageText.Add("ENERGY_SAVING_HINT_0", "<color=\"green\">Energiespartipp:\nFahren Sie zügig an, um dann den Zug rollen zu lassen. </color>");
			LanguageText.Add("ENERGY_SAVING_HINT_1", "Nach Signal bitte Wachsam-Taste drücken und am nächsten Bahnhof anhalten");
			LanguageText.Add("ENERGY_SAVING_HINT_2", "<color=\"green\">Energiespartipp:\nBeim Bremsen speisen Sie automatisch Energie ins Netz zurück. </color>");
			LanguageText.Add("ENERGY_SAVING_HINT_3", "<color=\"green\">Energiespartipp:\nFahren Sie wieder zügig an und denken Sie an die zulässige Höchstgeschwindigkeit. </color>");
			LanguageText.Add("ENERGY_SAVING_HINT_5", "<color=\"green\">Energiespartipp:\nAchten Sie auf die Steigung! Nehmen Sie vor dem Scheitelpunkt am Berg die Zugkraft zurück und lassen Sie den Zug bergab rollen. </color>");

			// 8b is a separate key from 8, not a variant chosen automatically; the two texts
			// differ only in the opening sentence about the destination.
			LanguageText.Add("ENERGY_SAVING_HINT_8b", "<color=\"green\">Energiespartipp:\nSie erreichen gleich den Zielbahnhof. Bremsen Sie rechtzeitig und speisen Sie dabei Energie ins Netz zurück. </color>");
			LanguageText.Add("ENERGY_SAVING_HINT_8", "<color=\"green\">Energiespartipp:\nBremsen Sie rechtzeitig und speisen Sie dabei Energie ins Netz zurück. </color>");
			LanguageText.Add("HINT_NO_MORE_SPEED_HINTS", "Ab jetzt entfallen die Hinweise zu den Geschwindigkeitswechseln. Bitte beachten Sie den Fahrplan.");
			// This value and MENU_INGAME_HINT_ENERGY_CONSUMED2 are the two halves of one sentence;
			// the saved amount goes between them, and the second half starts with a space so it
			// does not touch the amount.
			LanguageText.Add("MENU_INGAME_HINT_ENERGY_CONSUMED", "Gut gemacht – bis jetzt haben Sie schon ");
			LanguageText.Add("MENU_INGAME_HINT_ENERGY_CONSUMED2", " eingespart! Machen Sie weiter so!");

			LanguageText.Add("MENU_HINT_CAUTION", "Achtung");
			LanguageText.Add("MENU_HINT_FORCED_BRAKE", "Sie haben eine Zwangsbremsung ausgelöst!\nAchten Sie auf Signale und/oder Ihre Geschwindigkeit.");
			LanguageText.Add("MENU_ENERGY", "Vergleichen Sie Ihre persönliche Energiebilanz mit\nfolgenden Jahreswerten:\n\n<color=\"#878C96\">Gerät</color>\nStaubsauger\nLED-Fernseher\nElektro-Backofen\nKühl-Gefrier-Kombi\nWaschmaschine\n\nDurchschnittswerte für Haushaltsgeräte pro Jahr mit einer \nEnergieeffizienzklasse von A oder besser.\n\nQuelle: Umweltbundesamt, www.ecotopten.de");
			LanguageText.Add("MENU_ENERGY2",  "\n\n\n<color=\"#878C96\">Verbrauch pro Jahr in kWh</color>\n25\n65\n80\n160\n260");
			// The same sentences as MENU_HINT1, 2, 3, 5 and 6 joined with blank lines. The text is
			// copied, not referenced, so editing a single hint leaves this combined value as it
			// was.
			LanguageText.Add("MENU_TIPS", "Fahren Sie möglichst zügig an, um den Zug so lange \nwie möglich rollen zu lassen.\n\nVersuchen Sie die Geschwindigkeit kontinuierlich zu halten.\n\nNehmen Sie vor dem Scheitelpunkt am Berg die Zugkraft \nzurück, um den Zug bergab rollen zu lassen.\n\nNehmen Sie vor dem Halt die Zugkraft zurück, \num den Zug ins Ziel rollen zu lassen.\n\nWenn Sie die (elektrische) Bremse benutzen, speisen \nSie Strom in das Netz zurück.");
			
			// Table headings for the highscore view; each is a separate value so the columns can
			// be labeled independently.
			LanguageText.Add("MENU_HIGHSCORE_MAXKWH","max. Verbrauch:");
			LanguageText.Add("MENU_HIGHSCORE_SAVEDKWH","Einsparung (kWh)");
			LanguageText.Add("MENU_HIGHSCORE_SAVEDCO","Einsparung (kg CO₂)");
			// The key names for opening and closing doors are written into the text itself;
			// changing the actual input binding does not update these labels.
			LanguageText.Add("INGAME_DOOR_BUTTON_OPEN","Türen öffnen\n(Taste T oder Joystick-Taste 2)");
			LanguageText.Add("INGAME_DOOR_BUTTON_WAIT","auf Fahrgäste warten ...");
			LanguageText.Add("INGAME_DOOR_BUTTON_CLOSE","Türen schließen\n(Taste T oder Joystick-Taste 2)");
			LanguageText.Add("INGAME_SIFA","Drücken Sie die SiFa-Taste um eine Zwangsbremsung zu vermeiden.");

			// Shown when an achievement is earned; the twelve achievement labels that follow are
			// separate keys.
			LanguageText.Add("ACHIEVEMENT_UNLOCKED", "Errungenschaft freigeschaltet");

			// Achievement labels numbered 1 to 12, each split with "\n" into short lines for a
			// small badge. The German values use a period as thousands separator, for example
			// "1.000", and the English ones a comma, "1,000".
			LanguageText.Add("ACHIEVEMENT_1","10 km\nStrecke\ngeschafft!");
			LanguageText.Add("ACHIEVEMENT_2","100 km\nStrecke\ngeschafft!");
			LanguageText.Add("ACHIEVEMENT_3","1.000 km\nStrecke\ngeschafft!");
			LanguageText.Add("ACHIEVEMENT_4","1.000\nkWh\neingespart!");
			LanguageText.Add("ACHIEVEMENT_5","10.000\nkWh\neingespart!");
			LanguageText.Add("ACHIEVEMENT_6","100.000\nkWh\neingespart!");
			LanguageText.Add("ACHIEVEMENT_7","Alle Levels\ngeschafft!");
			LanguageText.Add("ACHIEVEMENT_8","Pünktlich\nangekommen!");
			// The 160 and 80 kWh thresholds are literal text only; changing the rule that awards
			// these achievements does not change the labels.
			LanguageText.Add("ACHIEVEMENT_9","Über 160\nkWh auf\neiner Fahrt\neingespart!");
			LanguageText.Add("ACHIEVEMENT_10","Über 80\nkWh auf\neiner Fahrt\neingespart!");
			LanguageText.Add("ACHIEVEMENT_11","Max. 5 m\nvor dem\nSignal\ngehalten!");
			LanguageText.Add("ACHIEVEMENT_12","Alle Züge\ngemeistert!");
			
			// Status words for the achievement list, paired as DONE and UNDONE.
			LanguageText.Add("ACHIEVEMENT_DONE","Erledigt");
			LanguageText.Add("ACHIEVEMENT_UNDONE","Nicht Erledigt");
			// The "#" in the value is a marker for the saved amount, which the caller has to
			// replace; Get returns it unchanged.
			LanguageText.Add("SMILEY_TEXT_ENERGY_SAVED","Sie haben schon\n# eingespart!");
			LanguageText.Add("SMILEY_TEXT_BRAKE","Perfekt gebremst!\nDas spart Energie!");
			LanguageText.Add("SMILEY_TEXT_ACCELERATE","Super beschleunigt!\nJetzt rollen lassen!");
			LanguageText.Add("SMILEY_TEXT_TIMING","Sie liegen gut\nim Zeitplan.");
			LanguageText.Add("SMILEY_TEXT_POSTSTOP","Jetzt kann´s\nweitergehen!");
			LanguageText.Add("SMILEY_TEXT_TOOLATE","Oh nein! Sie\nsind zu spät!");


			// Title and body for the final level introduction; the level number "3" in the body is
			// literal text.
			LanguageText.Add("INTRO_HARD_TITLE", "Das letzte Level");
			LanguageText.Add("INTRO_HARD", "Haben Sie den Dreh raus? In Level 3 fahren Sie ganz ohne Energiespartipps.\n\nViel Erfolg!");
			// Ends the German branch; control continues with the shared entries after the switch.
			break;
		// The English branch, used for every language value except "de", including null. Its keys
		// have to mirror the German branch, otherwise a lookup that works in one language yields
		// the marker text in the other.
		default:
				// As in the German branch, a key added twice here stops the fill with
				// ArgumentException at that line.
				LanguageText.Add ("GAME_TITLE", "RailCo Train Simulator");
				LanguageText.Add ("GUI_TITLE_1", "Please enter your name"); 
				LanguageText.Add ("MENU_BT_WARNING", "Warning"); 
				LanguageText.Add ("GUI_TITLE_2", "Main Menu"); 
				LanguageText.Add ("MENU_BT_CONTROLS", "How to Play");
				LanguageText.Add ("GUI_MISSION", "Mission"); 
				LanguageText.Add ("GUI_TITLE_3", "Track and Train"); 
				LanguageText.Add ("GUI_TITLE_7", "Highscores"); 
				LanguageText.Add ("GUI_TITLE_15", "Achievements");
				LanguageText.Add ("GUI_TITLE_16", "Competition Rules"); 
				LanguageText.Add ("LOGIN_NAME", "Train driver name:");
				LanguageText.Add ("LOADING", "Loading ...");
				LanguageText.Add ("GUI_TITLE_14", "Please wait"); 
				LanguageText.Add ("STARTGAME", "Start Game");
				LanguageText.Add ("INFO", "Informations");
				LanguageText.Add ("MAXENERGYSAVE", "Maximum saving: ");
				LanguageText.Add ("GUI_STATS_KM_DRIVEN", "Driven km");
				LanguageText.Add ("GUI_STATS_TRIPS", "Successful trips"); 
				LanguageText.Add ("GUI_STATS_KWH_SAVED", "kWh saved"); 
				LanguageText.Add ("GUI_STATS_PLAYTIME", "Hours played"); 
				LanguageText.Add ("GUI_SCORE_STATS_COMBINED", "Combined"); 
				LanguageText.Add ("GUI_SCORE_STATS_TIME", "Time");
				LanguageText.Add ("GUI_SCORE_STATS_ENERGY", "Energy");
				LanguageText.Add ("GUI_CONTEST", "Competition");
				LanguageText.Add ("GUI_STATS_GRAPH_AXIS_Y", "Points →"); 
				LanguageText.Add ("GUI_STATS_GRAPH_AXIS_X", "Trips →"); 
				LanguageText.Add ("GUI_RECENTRESULTS", "Results of the last 10 trips"); 
				LanguageText.Add ("GUI_CONTEST_QUALIFIED", "You qualified!"); 
				LanguageText.Add ("GUI_CURRENT_CONTEST", "Current competition"); 
				LanguageText.Add ("GUI_CURRENT_CONTEST_DESC", "There is no competition at this juncture.");
				LanguageText.Add ("GUI_JOIN_RPIVATE_CONTEST", "Join password protected competition"); 
				LanguageText.Add ("GUI_ENERGYEFFICIENTDRIVING", "Efficient Driving"); 
				LanguageText.Add ("GUI_ZUGSICHERUNG", "Train Safety");
				LanguageText.Add ("GUI_BEFEHL", "Command");
				LanguageText.Add ("GUI_FREI", "Free");
				LanguageText.Add ("GUI_WACHSAM", "Vigilant");
				LanguageText.Add ("GUI_TRACTION", "Traction");
				LanguageText.Add ("GUI_ENERGYDISPLAY", "Energy Display");
				LanguageText.Add ("GUI_BRAKE", "Brake"); 
				LanguageText.Add ("GUI_DOORCONTROLS", "Door Control");
				LanguageText.Add ("GUI_TRACK", "Track"); 
				LanguageText.Add ("GUI_ROUTEBOX", "Timetable"); 
				LanguageText.Add ("GUI_TOPOGRAPHY", "Topography"); 
				LanguageText.Add ("GUI_MAXIMUM", "Maximum");
				LanguageText.Add ("TUTORIAL", "Tutorial"); 
				LanguageText.Add ("GUI_USE_EXISTINT_PROFILE", "Use existing profile"); 
				LanguageText.Add ("GUI_TRANSFER_CODE", "Transfer Code"); 
				LanguageText.Add ("GUI_TRANSFER_CODE_INVALID", "Transfer Code invalid!"); 
				LanguageText.Add ("GUI_TRANSFER_CODE_EXPLAIN", "You can restore or use your profile on other devices with the Transfer Code.");
				LanguageText.Add ("GUI_NAME_ALREADY_IN_USE", "Name already in use!");
				LanguageText.Add ("GUI_CODE_INVALID", "Transfer Code invalid!");
				LanguageText.Add ("GUI_LOGIN_FAILED", "Login failed!");
				LanguageText.Add ("GUI_WWW_ERROR", "Can't reach server!");
				LanguageText.Add ("GUI_PASSWORD_INVALID", "<color=red>Password invalid!</color>");
				LanguageText.Add ("GUI_CONTEST_HIGHSCORES", "Competition\nHighscores"); 
				// English tutorial bodies; the body and _TITLE pairs follow the same stems as in
				// the German branch.
				LanguageText.Add ("TUTORIAL_START", "Pull the left lever up, to accelerate the train."); 
				LanguageText.Add ("TUTORIAL_PRESIGNAL", "The yellow signal on the right indicates an upcoming stop.\n\nConfirm it, by pressing the \"Vigilant\" button."); 
				LanguageText.Add ("TUTORIAL_TRAIN_SAFETY", "The \"Command\", \"Free\" or \"Vigilant\" buttons might flash on other tracks. Pay attention to the relevant hints.");
				LanguageText.Add ("TUTORIAL_BRAKE", "Brake in time, to stop at the end of the platform.");
				LanguageText.Add ("TUTORIAL_BRAKE_ENERGY", "You recover energy into the grid by braking the train. The energy displays on the bottom left show the used energy (+ kWh) and the recovered energy (- kWh).");
				// The position is written as "0.2 km" in plain text, matching the German value
				// only in the number itself.
				LanguageText.Add ("TUTORIAL_HEKTOMETER", "The white hectometer sign on the right shows your position on the track, which is 0.2 km.");
				LanguageText.Add ("TUTORIAL_LETCOAST", "Pull the traction lever back, to save energy and to stay below the maximum speed. Otherwise a forced brake will be triggered.");
				LanguageText.Add ("TUTORIAL_SPEED_CHANGE", "The flashing number in the Timetable indicates an upcoming change of the maximum speed. Expand the Timetable, to get further informations!"); 
				LanguageText.Add ("TUTORIAL_HIGHSCORE", "Your highscore is a combination of your energy and time score.");
				LanguageText.Add ("TUTORIAL_TOPOGRAFIE", "The topography graph on the top represents the height profile of the track.\nThe green line shows the current position of your train on the track.");
				LanguageText.Add ("TUTORIAL_DRIVETABLE", "In the Timetable on the bottom left you can find the target destination, arrival time and the current time. Below that there's the current maximum speed.");
				LanguageText.Add ("TUTORIAL_INTRO", "Your goal is to save as much energy as possible by driving efficiently, while staying on schedule.");
				LanguageText.Add ("TUTORIAL_START_TITLE", "Start");
				LanguageText.Add ("TUTORIAL_PRESIGNAL_TITLE", "Signal");
				LanguageText.Add ("TUTORIAL_TRAIN_SAFETY_TITLE", "Further Controls");
				LanguageText.Add ("TUTORIAL_BRAKE_TITLE", "Brake");
				LanguageText.Add ("TUTORIAL_BRAKE_ENERGY_TITLE", "Energy Recovery");
				LanguageText.Add ("TUTORIAL_HEKTOMETER_TITLE", "Hectometer Sign");
				LanguageText.Add ("TUTORIAL_LETCOAST_TITLE", "Energy Saving");
				LanguageText.Add ("TUTORIAL_SPEED_CHANGE_TITLE", "Speed Change");
				LanguageText.Add ("TUTORIAL_TOPOGRAFIE_TITLE", "Topography Graph");
				LanguageText.Add ("TUTORIAL_DRIVETABLE_TITLE", "Timetable");
				LanguageText.Add ("TUTORIAL_INTRO_TITLE", "Welcome to the tutorial");
				// Timetable column headings, written in lower case in this branch, unlike the
				// capitalized German values.
				LanguageText.Add ("DRIVETABLE_MAX_SPEED", "max. speed"); 
				LanguageText.Add ("DRIVETABLE_LOCATION", "department");
				LanguageText.Add ("DRIVETABLE_ARRIVAL", "arrival");
				LanguageText.Add ("DRIVETABLE_DEPARTURE", "departure");
				LanguageText.Add ("MENU_BT_WEATHER", "Weather");
				LanguageText.Add ("MENU_BT_TRAIN", "Train:");
				LanguageText.Add ("MENU_BT_TRACK_HS", "Track:");
				LanguageText.Add ("MENU_BT_RAIN", "Rain");
				LanguageText.Add ("MENU_BT_TRAINSELECT", "Select Train");
				LanguageText.Add ("MENU_BT_TRACKSELECT", "Select Track");
				LanguageText.Add ("GUI_TITLE_4", "Tips");
				LanguageText.Add ("MENU_BT_TRACK", "Track");
				LanguageText.Add ("MENU_CREDITS", "Credits");
				LanguageText.Add ("WAITING_FOR_SERVER", "Login\nWaiting for server...");
				// Hand-hyphenated over four lines, "Perfor-" then "mance"; the German value uses
				// three lines, so the title height differs by language.
				LanguageText.Add ("GUI_TITLE_6", "Compare\nEnergy\nPerfor-\nmance");
				LanguageText.Add ("GUI_TITLE_5", "About the\nGame");
				LanguageText.Add ("GUI_TITLE_12", "Energy-\nefficient\nTrains");
				LanguageText.Add ("GUI_TITLE_17", "Login");
				LanguageText.Add ("GUI_TITLE_18", "Profile");
				LanguageText.Add ("GUI_TITLE_19", "Competition");
				LanguageText.Add ("GUI_TITLE_20", "Statistics");
				LanguageText.Add ("ENERGY_TRAIN_COMPARE", "RailCo's train drivers are true climate protectors!\n\nBecause they are trained regularly in energy efficient driving, up to 10 percent energy can be saved on the track. This includes the use of the energy regenerating brake. Braking energy will be tranformed into power, which will be sent back into the overhead wire. This recycled power can be used by other trains. While watching clock, you can also let the train roll by itself from time to time.\n\nThis doesn't only save energy, it also leads to less CO₂ emissions!");
				// Display text and link are again separate keys; an address shown in the text does
				// not have to be updated together with the matching _LINK value unless both are
				// edited.
				LanguageText.Add ("SCORE_DISPLAY_NEW_TXT", "More about RailCo´s green projects on: <color=\"#656AFFFF\">www.rail-operator.example/green</color>");
				LanguageText.Add ("SCORE_DISPLAY_NEW_LINK", "http://www.rail-operator.example/green");
				LanguageText.Add ("SCORE_DISPLAY_RND_TXT_0", "How environment-friendly is taking the train? Learn more here (german link): <color=\"#656AFFFF\">www.rail-travel.example/green</color>");
				LanguageText.Add ("SCORE_DISPLAY_RND_TXT_1", "Our greenest train stations introduce themselves - have a look (german link): <color=\"#656AFFFF\">www.rail-travel-intl.example/gruenerbahnhof</color>");
				LanguageText.Add ("SCORE_DISPLAY_RND_TXT_2", "What makes RailCo's trains climate protectors? Learn more: <color=\"#656AFFFF\">www.rail-operator.example/climateprotection</color>");
				// The kWh values in texts 3 to 5 repeat figures from MENU_ENERGY2 in this branch
				// as well.
				LanguageText.Add ("SCORE_DISPLAY_RND_TXT_3", "For comparison: a washing machine consumes 260 kWh per year on average. You find more comparables in the menu!");
				LanguageText.Add ("SCORE_DISPLAY_RND_TXT_4", "For comparison: a LED-TV consumes 65 kWh per year on average. You find more comparables in the menu!");
				LanguageText.Add ("SCORE_DISPLAY_RND_TXT_5", "For comparison: an electric oven consumes 80 kWh per year on average. You find more comparables in the menu!");
				// Link values for rotating texts 0 to 2 only, in the same index order as the
				// texts.
				LanguageText.Add ("SCORE_DISPLAY_RND_LINK_0", "http://www.rail-operator.example/green");
				LanguageText.Add ("SCORE_DISPLAY_RND_LINK_1", "https://www.rail-operator.example/de/nachhaltigkeit/oekologie/klimaschutz_neu/energieeffizienz_stationaer.html");
				LanguageText.Add ("SCORE_DISPLAY_RND_LINK_2", "http://www.rail-operator.example/en/sustainability/environmental_pioneer/climate_protection.html");
				LanguageText.Add("MENU_BT_HIGHSCORE", "Highscore");
				LanguageText.Add("MENU_BT_MANUAL", "User Manual");
				LanguageText.Add("MENU_BT_OK", "Ok");
				LanguageText.Add("MENU_BT_STARTGAME", "Start Game");
				LanguageText.Add("MENU_BT_BACK", "Back");
				LanguageText.Add("MENU_BT_PLAYAGAIN", "Play Again");
				LanguageText.Add("MENU_BT_RESTART", "Restart Game");
				LanguageText.Add("MENU_BT_MAINMENU", "Main Menu");
				LanguageText.Add("MENU_BT_LOGIN", "Login");
				LanguageText.Add("MENU_BT_OPTIONS", "Options");
				LanguageText.Add("MENU_BT_TIPPS", "Tips");
				LanguageText.Add("MENU_BT_DESCRIPTION", "Description");
				LanguageText.Add("MENU_BT_LONG_DESCRIPTION", "Detailed Description");
				LanguageText.Add("MENU_BT_ENERGYCOMPARE", "Energy Comparison");
				LanguageText.Add("MENU_BT_YOURSCORE", "Your Score");
				LanguageText.Add("MENU_BT_TRAIN_ICE", "ICE");
				LanguageText.Add("MENU_BT_TRAIN_IC", "IC");
				LanguageText.Add("MENU_BT_TRAIN_RE", "RE");
				LanguageText.Add("MENU_BT_TRAIN_RB", "RB");
				// Pause texts with the same pairing as in German: PAUSE_DESC names an arrow,
				// MENU_PAUSE_DESC names the Escape key.
				LanguageText.Add("GUI_TITLE_9", "Pause");
				LanguageText.Add("PAUSE_DESC", "Do you want to continue?\nThen push the arrow.");
				LanguageText.Add("MENU_PAUSE", "Pause");
				LanguageText.Add("MENU_PAUSE_DESC", "Do you want to continue?\nThen press Escape.");
				LanguageText.Add("GUI_IMPRINT", "Legal <color=\"grey\">and</color> Privacy Policy");
				LanguageText.Add("GUI_PRIVACYPOLICY", "<color=\"blue\">Privacy Policy (external link)</color>");
				LanguageText.Add("CONDITIONS_OF_PARTICIPATION", "<color=\"blue\">Conditions of Participation</color>");
				LanguageText.Add("READ_MORE", "<color=\"blue\">Read More</color>");
				// The text holds two U+200B zero-width spaces before "can not"; they do not show
				// when rendered but are part of the string and count toward its length.
				LanguageText.Add("MENU_CONTEST_READMORE", "The competition is open to all natural persons, except for employees of ZalveRel and of agencies involved in creating the simulator. Any player who has successfully completed level 3 of the RailCo Train Simulator, scored the highest energy saving within a train category (highscore) at that time and has specified an e-mail address can take part of the competition. For participation and registration in the competition a trouble-free Internet connection is required , otherwise the high score values \u200B\u200Bcan not be transmitted.\n\nApple is not involved in any way with the competition.");
				LanguageText.Add("MENU_LOWFPS", "Please check whether your computer is equipped with a 3D-compatible graphics board. Complex programs running in the background should be closed. This will allow the game to be executed smoothly. ");

				// Same structure as the German imprint: each piece ends with "\n" except the last,
				// so the joined value has one line per piece.
				LanguageText.Add("IMPRINT_PART_1",
					"ZalveRel AG\n" +
					"Musterstraße 1\n" +
					"12345 Musterstadt\n" +
					"AG Musterstadt HRB 00000\n" +
					"VAT Reg. No.: DE 000000000\n\n" +
					"ZalveRel AG is represented by the Board of Management: \n" + 
					"Dr. Max Mustermann (Vorsitzender), Erika Beispiel, Hans Muster, \n" + 
					"Prof. Dr. Anna Probe, Karl Platzhalter, Lena Vorlage"
				);
				
				// The last sentence wraps one word in a color tag; no address for it is stored
				// under this key.
				LanguageText.Add("IMPRINT_PART_2",
					"More informations about environmental protection within RailCo \n"+
                    "you find on <color=\"#656AFFFF\">www.rail-operator.example/green.</color>\n\n"+
					"If you have any questions or suggestions regarding this App\n" +
					"of RailCo Group, please contact\n"+
                    "umwelt@rail-operator.example.\n\n"+
					"You can find our data protection principles <color=\"#656AFFFF\">here</color>."
				);
				
				// The English policy text, assembled from concatenated pieces with bold-tagged
				// headings and "\n\n" between sections, stored as one value.
				LanguageText.Add("PRIVACY_POLICY",
					"Data protection principles (Datenschutzhinweise)\n\n" +
					"For us, data protection is a customer-oriented quality criterion\n" +
					"Safeguarding the privacy of your personal data is of great importance to us, above all in connection with protecting your personal rights when processing and using this data. We would therefore like to provide you with the following information:\n\n" +
					"<b>1. Who is responsible for data collection and processing?</b>\n\n" +
					"ZalveRel AG collects and processes your data as the responsible body.\n" +
					"Ms Jana Exempel is the appointed Data Protection Officer. If you have any questions, suggestions and/or criticism relating to the RailCo Train Simulator app, please contact:\n"+
					"ZalveRel AG\n" +
					"RailCo Environment\n" +
					"Musterstraße 1\n" +
					"12345 Musterstadt, Germany\n" +
					"E-mail: umwelt@rail-operator.example\n\n" +
					"If you have any questions or suggestions regarding data protection, please send an e-mail to: datenschutz@rail-operator.example\n\n" +
					"<b>2. When does RailCo Train Simulator collect and process personal data?</b>\n\n" +
					"We know how important the careful treatment of your personal information is to you when using our services. Thank you for downloading our app. We would like to explain to you whether and when we collect and process personal information about you. We attach major importance to the principle of data economy.\n" +
					"All data that is collected is processed for a specific purpose. Theses purposes can result from technical needs, contractual requirements or express wishes of users.\n" +
					"For technical reasons, certain data has to be collected and saved when RailCo Train Simulator is downloaded (date and duration of the visit, the web pages used, the identification data of the browser and operating system type used, and the web page from which you came to visit us). If this data can be used to determine the number of visitors and use of our web pages, this is done completely anonymously.\n" +
					"For contractual reasons, we also need personal data in order to perform our services and to be able to fulfil the contractual relationships that we have agreed with you. In particular, the following data is collected and used:\n\n" +
					"User identification (smart card ID; certificate; user name, etc.) \n" +
					"Time of the request \n" +
					"Data volume transferred \n" +
					"Transactions (URLs) called \n" +
					"Error messages of the authentication process and applications \n\n" +
					"<b>3. When is your data deleted?</b>\n\n" +
					"Your data will be deleted immediately once it has served the purpose for which it was collected (e.g. within the scope of a contractual relationship). Your data will also be deleted if its storage is prohibited (especially if the data is incorrect and cannot be updated). If data cannot be deleted for legal or factual reasons (for example, special retention provisions), the data will be blocked rather than deleted.\n\n"+
					"<b>4. What rights do RailCo Train Simulator users have?</b>\n\n" +
					"You can request information as to what personal data is stored.\n" +
					"You may obtain permission to correct, delete or block your personal data as long as this is permitted by law and possible within the scope of an existing contractual relationship. \n" +
					"You may object to being approached in a promotional manner (objection to receiving promotional material).\n\n" +
					"To exercise this right, simply send us a letter to:\n" +
					"ZalveRel AG\n" +
					"Musterstraße 1\n" +
					"12345 Musterstadt, Germany\n"+
					"Alternatively, you can send us an e-mail at datenschutz@rail-operator.example.\n\n" +
					"<b>5. Is data disclosed? </b>\n\n" +
					"We do not disclose data to third parties unless this is required for reasons of the business relationship. \n" +
					"If we use subcontractors or agents to meet our contractual obligations towards you, we will have to disclose your data to these parties. However, these parties are contractually obliged to use the data solely to fulfil our order. We will explicitly inform you if we intend to exchange your data among RailCo companies. \n\n" +
					"<b>6. New functionalities</b>\n\n" +
					"We update our data protection notice whenever functions change. For this reason, we recommend that you read the data protection notice when accessing a newer version of RailCo Train Simulator.\n\n" +
					"<b>7. External links </b>\n\n" +
					"Information on external web pages\n" +
					"When you click any links to further information, you are navigating to web pages outside of the RailCo website. ZalveRel AG does not assume responsibility for the content, services or products offered or the data protection and technical security on the linked web pages.\n\n" +
					"<b>8. Is the data encrypted?</b>\n\n" +
					"Generally, data and e-mails transmitted via the internet are not encrypted and thus not protected against unauthorised access.\n" +
					"Since we cannot guarantee the confidentiality of your data while the e-mail is being transmitted to us, we recommend that you only send confidential information to us by post.\n\n" +
					"As at April 2016 \n"
				);

				// Result titles use the same stem and _FAIL suffix as in the German branch.
				LanguageText.Add("GUI_TITLE_10", "Track passed!");
				LanguageText.Add("GUI_TITLE_10_FAIL", "Track not passed!");
				LanguageText.Add("GUI_TITLE_13", "Game Over");
				LanguageText.Add("GUI_TITLE_11", "Legal");
				LanguageText.Add("GUI_TITLE_21", "Privacy Policy");
				LanguageText.Add("MENU_FAILED_STATION_STOP", "Please stop at this station next time!");
				LanguageText.Add("MENU_OUT_OF_TIME", "You were too late. Please try again!");
				LanguageText.Add("MENU_NOT_GOOD_ENOUGH", "You were too inefficient. Please try again!");
				// The {1} token marks where the saved kWh amount goes; it must be replaced before
				// display, as in the German value.
				LanguageText.Add("MENU_WIN_NEW1", "You saved {1} kWh in comparison to\na non efficient trip.");
				LanguageText.Add("MENU_WIN_NEW2", "Energy Score:\nTime Score:\nHighscore:");
				LanguageText.Add("MENU_WIN_NEXTLEVEL", "You qualified for the next level.");
				// The three MENU_WIN pieces join around the saved kWh and CO₂ amounts the same way
				// as the German ones; the leading and trailing spaces keep the numbers apart from
				// the words.
				LanguageText.Add("MENU_WIN1", "You saved ");
				LanguageText.Add("MENU_WIN2", " kWh and ");
				LanguageText.Add("MENU_WIN3", " kg CO₂ in comparison to\na non efficient trip.");
				LanguageText.Add("MENU_FAIL_TOOLATE", "You were too late.");
				// Percent-encoded like the German tweet text, with %20 for spaces and %23 for the
				// hash sign; {1} still has to be replaced.
				LanguageText.Add("TWITTER_HIGHSCORE_TWEET", "I%20just%20saved%20{1}%20kWh%20in%20one%20trip%20with%20the%20RailCo%20Train%20Simulator!%20%23ZalveRel");
			
				LanguageText.Add("MENU_HIGHSCORE_CONTEST", "Done!\nYou successfully registered for our competition.");
				LanguageText.Add("MENU_ENERGYEFFICIENTDRIVING", "The bottom left displays indicate your current energy consumption. You get tips about energy efficient driving while playing and in the menu.\n\nGood luck!");
				LanguageText.Add("MENU_DESCRIPTION", "Your goal is to save as much energy as possible by driving efficiently, while still staying on schedule.\n\nYou get hints while driving and in the main menu.");
				// Four description pages, _0 to _3, each one value; the English pages group their
				// topics differently from the German ones.
				LanguageText.Add("MENU_LONG_DESCRIPTION_0", "Goal:\nDrive efficiently, while still staying on schedule.\n\nTracks:\nThere are 9 tracks with different lengths, topographies and amount of stops. After solving one track, another track (level) gets unlocked.\n\nTrains:\nYou can choose between the ICE, IC, RE or the RB train.\n\nTutorial and Hints:\nYou will receive hints about energy efficient driving and all important features while driving, in the tutorial and in the main menu.");
				LanguageText.Add("MENU_LONG_DESCRIPTION_1", "Signals:\nA yellow pre-signal indicates an upcoming stop. You will be notified, when you have to push a specific button, to react to a signal. The track kilometers can be found on the white hectometer signs on the right of the track.\n\nTimetables and topography map:\nOn the fold-out timetable, you can see the arrival and departure times and stops along the ride as well as information on the speed limits. The topography map gives an overview of the route guidance and shows where mountain and valley rides are on the route. This allows for predictive braking and acceleration.");
				LanguageText.Add("MENU_LONG_DESCRIPTION_2", "Level and scoring system:\nIn the end of your journey you will see how much energy you were able to save in comparison to an inefficient train ride. You will receive energy and time points for every successful ride. That way you can compare your performance to the best possible train ride on that line. You can also compare your score to other players' scores on the highscore tables. If you arrive too late, you will get negative points. Time deductions can be compensated by energy points. If the highscore is below zero, you will not enter the next level.");
				LanguageText.Add("MENU_LONG_DESCRIPTION_3", "Player's profile and statistics:\nA transfer code helps to transfer the player's own profile (including achievements and highscores) and use the app on various mobile devices. An individual statistics evaluates your last 10 trips based on the energy and time points achieved in the game.\n\nAchievements:\nDuring your trips your will automatically collect achievements, like when you mastered all trains or when you drove more than 1,000 kilometers.");
				// Copies English page 0 at fill time; like the German copy it must follow the _0
				// Add, or a null would be stored and Get would return the marker text.
				LanguageText.Add("MENU_LONG_DESCRIPTION", LanguageText["MENU_LONG_DESCRIPTION_0"]);
				LanguageText.Add("MENU_CONTROLS", "\"Zugkraft\" lever up: train accelerates\n\n\"Bremse\" lever down: train brakes");
				LanguageText.Add ("MENU_ZUGSICHERUNG", "Pay attention to the hints while driving, to operate the switches (Command, Free, Vigilant) in the cockpit.");
				LanguageText.Add ("GUI_WEBGL_COOKIE_WARNING", "Please save your Transfer Code (see profile menu), because deleting\nbrowser data like cookies might reset your profile and progress.");
				// Short connective words and the hint heading; the heading value ends with a space
				// that is part of the text.
				LanguageText.Add("MENU_OF", "of");
				LanguageText.Add("MENU_HINT", "Tip");
				LanguageText.Add("MENU_HINT_HEAD", "How to be an energy-efficient driver: ");
				// Hint keys skip 4 here as well, so the English and German key sets keep the same
				// gaps.
				LanguageText.Add("MENU_HINT1", "Please accelerate quickly to allow the train to coast \nas far as possible.");
				LanguageText.Add("MENU_HINT2", "Try to keep your speed constant.");
				LanguageText.Add("MENU_HINT3", "Reduce the traction power when driving uphill to allow \nthe train to coast downhill.");
				LanguageText.Add("MENU_HINT5", "Reduce the traction power when approaching stations \nto allow the train to coast into its destination.");
				LanguageText.Add("MENU_HINT6", "When using the (electric) brake, you regenerate energy \nand feed electricity back into the network.");
				LanguageText.Add("MENU_PIRATED",
					"This application is installed on an unknown server " +
					"and cannot be started. Please report the problem to the administrator."
					);

				// In-game hints start at 2 in this branch too, and each green hint carries its own
				// color tags.
				LanguageText.Add("MENU_INGAME_HINT2", "<color=\"green\">Energy Saving Hint:\nBrake soon to feed energy back into the net and to stop exactly at the signal. </color>");
				LanguageText.Add("MENU_INGAME_HINT3", "You stopped too early. Please advance to the red signal.");
				LanguageText.Add("MENU_INGAME_HINT4", "Please push the door release button and wait for your passengers. You can close the doors again, when the button turns green.");
				LanguageText.Add("MENU_INGAME_HINT5", "Keep the \"Befehl\" button pressed to be able to pass the dysfunctional signal. The maximum passing speed is 40 km/h.");
				LanguageText.Add("MENU_INGAME_HINT6", "Put the left lever into neutral position, in order to accelerate again.");
				LanguageText.Add("MENU_INGAME_HINT7", "Please press the \"Frei\" button to release the forced brake. The service control room has been contacted.");
				// {2} again marks the speed and {1} the kilometer, and {2} again comes first, so
				// token replacement must go by name.
				LanguageText.Add("MENU_INGAME_HINT8", "New maximum speed: {2}\n(from km {1})");
				LanguageText.Add("MENU_INGAME_HINT9", "This station is not a planned stop.");
				LanguageText.Add("MENU_INGAME_HINT10", "Maximum {2}\nfrom km {1}");

				// Energy-saving hint keys use the same numbering as the German branch, including
				// the separate 8b and 8 keys.
				LanguageText.Add("ENERGY_SAVING_HINT_0", "<color=\"green\">Energy Saving Hint:\nAccelerate quickly to allow the train to coast as far as possible. </color>");
				LanguageText.Add("ENERGY_SAVING_HINT_1", "Please press the \"Vigilant\" button after passing the signal and stop at the next station.");
				LanguageText.Add("ENERGY_SAVING_HINT_2", "<color=\"green\">Energy Saving Hint:\nEnergy saved by braking is fed back into the network. </color>");
				LanguageText.Add("ENERGY_SAVING_HINT_3", "<color=\"green\">Energy Saving Hint:\nReaccelerate quickly and mind the maximum speed. </color>");
				LanguageText.Add("ENERGY_SAVING_HINT_5", "<color=\"green\">Energy Saving Hint:\nPay attention to the ascent! Reduce the traction ahead of the peak and let the train coast downhill. </color>");

				LanguageText.Add("ENERGY_SAVING_HINT_8b", "<color=\"green\">Energy Saving Hint:\nYou are reaching your destination. Brake in time and feed energy back into the network. </color>");
				LanguageText.Add("ENERGY_SAVING_HINT_8", "<color=\"green\">Energy Saving Hint:\nBrake in time and feed energy back into the network. </color>");
				LanguageText.Add("HINT_NO_MORE_SPEED_HINTS", "The speed change hints will be omitted from now on. Please pay attention to the Timetable.");
				// First half of a sentence that the caller completes with the saved amount and
				// MENU_INGAME_HINT_ENERGY_CONSUMED2; the trailing space separates the words from
				// that amount.
				LanguageText.Add("MENU_INGAME_HINT_ENERGY_CONSUMED", "Well done - you already saved ");
				LanguageText.Add("MENU_INGAME_HINT_ENERGY_CONSUMED2", " Keep it up!");

				LanguageText.Add("MENU_HINT_CAUTION", "Caution");
				LanguageText.Add("MENU_HINT_FORCED_BRAKE", "You have caused an automatic train stop. Please note the signals and/or your speed.");
				// Device column for the comparison table; five devices below the heading, in the
				// same order as the five values in MENU_ENERGY2.
				LanguageText.Add("MENU_ENERGY", "Compare your personal energy balance with\nthese annual values:\n\n<color=\"#878C96\">Device</color>\nVacuum Cleener\nLED-TV\nElectric Oven\nFridge\nWashing Machine\n\nAverage values for household devices per year \nwith an energy rating of A or better.\n\nSource: Umweltbundesamt, www.ecotopten.de");
				LanguageText.Add("MENU_ENERGY2", "\n\n\n<color=\"#878C96\">Cons. per year in kWh</color>\n25\n65\n80\n160\n260");
				// Copies the text of MENU_HINT1, 2, 3, 5 and 6 joined by blank lines and ends with
				// a trailing space; it has to be edited together with those keys.
				LanguageText.Add("MENU_TIPS", "Please accelerate quickly to allow the train to coast \nas far as possible.\n\nTry to keep your speed constant.\n\nReduce the traction power when driving uphill to allow \nthe train to coast downhill.\n\nReduce the traction power when approaching stations \nto allow the train to coast into its destination.\n\nWhen using the (electric) brake, you regenerate energy \nand feed electricity back into the network. ");

				LanguageText.Add("MENU_HIGHSCORE_MAXKWH","Max. consumption:");
				LanguageText.Add("MENU_HIGHSCORE_SAVEDKWH","Reduction (kWh)");
				LanguageText.Add("MENU_HIGHSCORE_SAVEDCO","Reduction (kg CO₂)");

				// The key name is shown in curly quotes inside the text; like the German value,
				// the binding names are literal.
				LanguageText.Add("INGAME_DOOR_BUTTON_OPEN","Open doors\n(“T” key or joystick key 2)");
				LanguageText.Add("INGAME_DOOR_BUTTON_WAIT","Wait for passengers ...");
				LanguageText.Add("INGAME_DOOR_BUTTON_CLOSE","Close doors\n(“T” key or joystick key 2)");
				LanguageText.Add("INGAME_SIFA","Press the SiFa button to avoid an automatic safety brake.");

				LanguageText.Add("ACHIEVEMENT_UNLOCKED", "Achievement unlocked");

				// English achievement labels, using commas as thousands separators and "\n" breaks
				// for the badge layout.
				LanguageText.Add("ACHIEVEMENT_1","Driven\n10 km!");
				LanguageText.Add("ACHIEVEMENT_2","Driven\n100 km!");
				LanguageText.Add("ACHIEVEMENT_3","Driven\n1,000 km!");
				LanguageText.Add("ACHIEVEMENT_4","Saved\n1,000\nkWh!");
				LanguageText.Add("ACHIEVEMENT_5","Saved\n10,000\nkWh!");
				LanguageText.Add("ACHIEVEMENT_6","Saved\n100,000\nkWh!");
				LanguageText.Add("ACHIEVEMENT_7","Completed\nall levels!");
				LanguageText.Add("ACHIEVEMENT_8","Arrived right\non time!");
				LanguageText.Add("ACHIEVEMENT_9","Saved over\n160 kWh\nin one trip!");
				LanguageText.Add("ACHIEVEMENT_10","Saved over\n80 kWh\nin one trip!");
				LanguageText.Add("ACHIEVEMENT_11","Stopped\nwithin 5m\nto a signal!");
				LanguageText.Add("ACHIEVEMENT_12","Mastered\nall trains!");

				// Status words and smiley messages; SMILEY_TEXT_ENERGY_SAVED again holds the "#"
				// marker for the amount.
				LanguageText.Add("ACHIEVEMENT_DONE","Done");
				LanguageText.Add("ACHIEVEMENT_UNDONE","Undone");
				LanguageText.Add("SMILEY_TEXT_ENERGY_SAVED","Great! You already\nsaved #!");
				LanguageText.Add("SMILEY_TEXT_BRAKE","Perfect braking!\nThis saves energy!");
				LanguageText.Add("SMILEY_TEXT_ACCELERATE","Great acceleration!\nNow let it coast!");
				LanguageText.Add("SMILEY_TEXT_TIMING","You are right\non schedule.");
				LanguageText.Add("SMILEY_TEXT_POSTSTOP","Now we can\ncontinue!");
				LanguageText.Add("SMILEY_TEXT_TOOLATE","Oh no! You\nare too late!");

				// Final level introduction; the level number is literal text as in the German
				// branch.
				LanguageText.Add("INTRO_HARD_TITLE", "The Final Level");
				LanguageText.Add("INTRO_HARD", "Did you get the hang of it? In Level 3 you are driving without any energy saving hints.\n\nGood luck!");
			// Ends the English branch; control continues with the shared entries below.
			break;
		}

		// These entries are added after the switch, so both languages get them unchanged. They
		// must not also be added inside a branch, or the second Add of the same key throws.
		LanguageText.Add("FAHRPLAN_SIGNAL_0", "Sbk");
		LanguageText.Add("FAHRPLAN_SIGNAL_1", "Evsig");
		// The shared keys are numbered 0, 1 and 3, so a lookup of FAHRPLAN_SIGNAL_2 returns the
		// marker text.
		LanguageText.Add("FAHRPLAN_SIGNAL_3", "Bue");
	}
}
