/*
 * Represents a payment wall with a type string and a keyed collection of SrProductData, kept
 * current through path dispatch. Both fields are read unconditionally at construction. The
 * products collection is a DispatchingDictionary built with an identity key function and a factory
 * that wraps each raw entry in SrProductData. Dispatch either rebuilds that whole collection or
 * forwards deeper paths into it, and replaces type only as a leaf.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;
using lanvetor.evtedor.gameData;


namespace lanvetor.evtedor.gameData
{
    public class SrPaymentWall : IDispatcher
    {
        public SrPaymentWall(object value)
        {
            // The first delegate returns the string key unchanged and the second creates an
            // SrProductData per entry. The same pair is used again in Dispatch, so rebuilt
            // collections behave like the initial one.
            this._products = new DispatchingDictionary<string, SrProductData, SrProductData>(delegate(string k) {
                    return k;
                    }, delegate(object v) {
                    return new SrProductData(v);
                    }, Runtime.getField(value, "products", 1307662948, true));
            this._type = Runtime.toString(Runtime.getField(value, "type", 1292432058, true));
        }
        
        public event Action<string> typeChanged;
        public event Action<DispatchingDictionary<string, SrProductData, SrProductData>> productsChanged;
        public string type
        {
            get
            {
                return this._get_type();
            }
        }
        
        public DispatchingDictionary<string, SrProductData, SrProductData> products
        {
            get
            {
                return this._get_products();
            }
        }
        
        protected DispatchingDictionary<string, SrProductData, SrProductData> _products;
        protected string _type;
        protected DispatchingDictionary<string, SrProductData, SrProductData> _get_products()
        {
                return this._products;
        }
        
        protected string _get_type()
        {
                return this._type;
        }
        
        /// <summary>
        /// Pops one key. products and type return true; anything else pushes the key back and
        /// returns false.
        /// </summary>
        public virtual bool Dispatch(Stack<string> path, object value)
        {
            var key = path.Pop();
            var continueDispatch = path.Count > 0;
            switch(key)
            {
                case "products":
                    if(!continueDispatch)
                    {
                        // value is passed to the dictionary constructor as is, even when null, and
                        // the whole collection is replaced.
                        this._products = new DispatchingDictionary<string, SrProductData, SrProductData>(delegate(string k) {
                            return k;
                            }, delegate(object v) {
                            return new SrProductData(v);
                            }, value);
                        if(this.productsChanged != null)
                        {
                            this.productsChanged(this._products);
                        }
                        
                        break;
                    }
                    
                
                    // Paths longer than one key go to the dictionary's own Dispatch with the
                    // remaining stack, and its result is not checked.
                    this.products.Dispatch(path, value);
                    break;
                case "type":
                    if(!continueDispatch)
                    {
                        this._type = Runtime.toString(value);
                        if(this.typeChanged != null)
                        {
                            this.typeChanged(this._type);
                        }
                        
                        break;
                    }
                    
                    // type is a leaf, so deeper paths throw after the key has been popped.
                    throw new Exception("Invalid change dispatch: type");
                
                default:
                    path.Push(key);
                    return false;
            }
            
            return true;
        }
        
        
    }
}
