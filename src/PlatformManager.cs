/*
 * Lazily works out an asset folder name and a scale factor from exact screen sizes. Both are
 * cached in static fields, so the getters only call Initialize while a value is still unset.
 */
using UnityEngine;

/**
 * Manage information about the platform the game is being played on.
 */ 
public class PlatformManager
{
    private static string platformResolutionName;
    private static string platformRootDirectory;
    private static float scaleFactor;
	private static bool FORCE_DIRECTORY_TO_LOW = false; 
    /**
     * Returns the name of the platform resolution (e.g. 1x or 2x).
     */
    
    public static string GetPlatformResolutionName()
    {
        if (platformResolutionName == null)
        {
            Initialize();
        }

        return platformResolutionName;
    }

    public static string GetPlatformRootDirectory()
    {
        if (platformRootDirectory == null)
        {
            Initialize();
        }

        return platformRootDirectory;
    }

    public static float GetScreenScaleFactor()
    {
        // Zero means not yet computed; Initialize always sets 1.0 or 2.0, so this runs once.
        if (scaleFactor == 0.0f)
        {
            Initialize();
        }

        return scaleFactor;
    }

    private static void Initialize()
    {
        if(platformRootDirectory == null)
        {
			// Any dimension of 960 picks "2x"; every other size, 1024 included, picks "1x", as
			// does the override flag.
			if(Screen.width == 960 || (Screen.height == 960))
			{
            	platformResolutionName = "2x";
            	platformRootDirectory = "2x/";
			}
			else if(Screen.width == 1024 || (Screen.height == 1024))
			{
            	platformResolutionName = "1x";
            	platformRootDirectory = "1x/";
			}
			else {
            	platformResolutionName = "1x";
            	platformRootDirectory = "1x/";			
			}
			// FOR USING HIGH DEF ASSETS BUT PLAYING ON A LOW SCALED DEVICE!
			if(FORCE_DIRECTORY_TO_LOW)
			{
				platformResolutionName = "1x";
				platformRootDirectory = "1x/";
			}
        }

        if (scaleFactor == 0.0f)
        {
			// Only 960×640 in either orientation gives 2.0; e.g. 1136×640 falls to the default of
			// 1.0.
			if((Screen.width == 960 && Screen.height == 640) || (Screen.width == 640 && Screen.height == 960))
			{
            	scaleFactor = 2.0f;
			}
			else if((Screen.width == 1024 && Screen.height == 768) || (Screen.width == 768 && Screen.height == 1024))
			{
				scaleFactor = 1.0f;
			}
			else {
				scaleFactor = 1.0f;
			}
        }
    }
}
