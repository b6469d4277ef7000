/*
 * Keeps the latest width and height passed to SetSize in one instance made by the static
 * constructor, and derives the orientation from them; until SetSize is called both are zero.
 */
using System;

namespace Jeu2Mots
{
    public class DeviceInfo
    {
        private static DeviceInfo _instance;
        private Double width, height;

        static DeviceInfo()
        {
            _instance = new DeviceInfo();
        }

        private DeviceInfo() { }

        static public bool IsOrientationPortrait()
        {
            return _instance.height > _instance.width;
        }

        static public void SetSize(double width, double height)
        {
            _instance.width = width;
            _instance.height = height;
        }

        /// <summary>
        /// UNKNOWN is only a starting value; equal sides such as 500×500 give PORTRAIT here, while
        /// IsOrientationPortrait returns false.
        /// </summary>
        static public DeviceOrientation GetOrientation()
        {
            DeviceOrientation result = DeviceOrientation.UNKNOWN;

            if (_instance.width > _instance.height)
            {
                result = DeviceOrientation.LANDSCAPE;
            }
            else
            {
                result = DeviceOrientation.PORTRAIT;
            }

            return result;
        }
    }

}
