// Stand-in for OpenQA.Selenium.Support.UI.ExpectedConditions, which Selenium.Support 3 had and 4.x
// dropped. Only the conditions otoRobotFatura passes to WebDriverWait.Until, with Selenium 3's meaning.
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace OpenQA.Selenium.Support.UI
{
    public static class ExpectedConditions
    {
        public static Func<IWebDriver, IWebElement> ElementExists(By locator)
        {
            return driver => driver.FindElement(locator);
        }

        public static Func<IWebDriver, IWebElement> ElementIsVisible(By locator)
        {
            return driver =>
            {
                try
                {
                    var element = driver.FindElement(locator);
                    return element.Displayed ? element : null;
                }
                catch (StaleElementReferenceException)
                {
                    return null;
                }
            };
        }

        public static Func<IWebDriver, IWebElement> ElementToBeClickable(By locator)
        {
            return driver =>
            {
                try
                {
                    var element = driver.FindElement(locator);
                    return element.Displayed && element.Enabled ? element : null;
                }
                catch (StaleElementReferenceException)
                {
                    return null;
                }
            };
        }

        public static Func<IWebDriver, ReadOnlyCollection<IWebElement>> VisibilityOfAllElementsLocatedBy(By locator)
        {
            return driver =>
            {
                try
                {
                    var elements = driver.FindElements(locator);
                    return elements.Any() && elements.All(e => e.Displayed) ? elements : null;
                }
                catch (StaleElementReferenceException)
                {
                    return null;
                }
            };
        }
    }
}
