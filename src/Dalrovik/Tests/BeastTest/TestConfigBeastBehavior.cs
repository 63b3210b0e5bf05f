/*
 * Defines a plain config struct and a test behavior that queries ConfigAdapter. TestString asks
 * for a config under newly generated GUID service and config names, which no stored entry should
 * match, and expects a null value back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dalrovik.Beast;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Tests.BeastTest
{
    public struct TestConfig
    {
        public string StringTest;
        public bool BoolTest;
        public int IntTest;
        public float FloatTest;
        
        /// <summary>
        /// Gives one line such as "string = a, bool = True, int = 3, float = 1.5".
        /// </summary>
        public override string ToString ()
        {
            return string.Format ("string = {0}, bool = {1}, int = {2}, float = {3}", 
                StringTest, BoolTest, IntTest, FloatTest);
        }
    }
    
    internal class TestConfigBeastBehavior : TestBaseBeastBehavior
    {
        private IEnumerator TestString()
        {
            var configAdapter = new ConfigAdapter(Beast);
            string serviceName = Guid.NewGuid().ToString();
            string configName = Guid.NewGuid().ToString();
            
            IReturnRoutine<string> getReq = configAdapter.GetConfig(serviceName, configName);
            yield return getReq;
            if (getReq.Return.Value != null)
            {
                Fail("config should not have been found for service " + serviceName);
            }
        }
        
        private IEnumerator TestStruct()
        {
            yield break;
        }
        
        protected override IEnumerator HandleTest()
        {
            // Each check is wrapped in a MethodRoutine and yielded, so they run one after the
            // other before Pass.
            yield return new MethodRoutine(TestString());
            yield return new MethodRoutine(TestStruct());
            
			Pass();
        }
    }
}
