/*
 * Coroutine helper that downloads an image from a URL with WWW, waits for the request to finish,
 * loads the result into the given texture and logs its size.
 */
using UnityEngine;  
using System.Collections;  
  
public class PngLoader : MonoBehaviour  
{
    static WWW m_www;
      
    public static IEnumerator LoadImgFile(string url, Texture2D tex)  
    {          
        Debug.Log("www start");
        
        try 
        {
            m_www = new WWW(url);
        }
        catch(System.Exception ee)
        {
            Debug.Log(ee.Message);
        }

        
        yield return m_www;
        m_www.LoadImageIntoTexture(tex);
        Debug.Log(m_www.size);
    }
    
}  
