/*
 * Holds seven optional sale sub-records, each a typed wrapper built from one field of a dynamic
 * source object, and keeps them current through path-based change dispatch. The constructor fills
 * whichever slots the source carries. Afterwards, Dispatch takes a stack of keys: it replaces a
 * whole slot when the popped key is the last one, or forwards the rest of the stack to that slot's
 * own Dispatch. Each wholesale replacement raises the matching change event after the field is
 * stored, so handlers that read the property see the new object. Nested updates raise no event at
 * this level.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;
using lanvetor.evtedor.gameData;


namespace lanvetor.evtedor.gameData
{
    public class SaleTypeData : IDispatcher
    {
        /// <summary>
        /// Each key is checked with Reflect.hasField first, so a missing key leaves its slot null
        /// rather than wrapping an absent value.
        /// </summary>
        public SaleTypeData(object value)
        {
            if(Reflect.hasField(value, "chests"))
            {
                this._chests = new ChestSaleCachedData(Runtime.getField(value, "chests", 974865042, true));
            }
            
            if(Reflect.hasField(value, "craft"))
            {
                this._craft = new CraftUpgradeSaleCachedData(Runtime.getField(value, "craft", 1280292000, true));
            }
            
            if(Reflect.hasField(value, "gem"))
            {
                this._gem = new GemSaleCachedData(Runtime.getField(value, "gem", 5144719, true));
            }
            
            if(Reflect.hasField(value, "products"))
            {
                // products and skillRerandom are built through ChildClassFactory by type name
                // instead of new. The cast requires the factory to return that type or a subclass,
                // or an InvalidCastException is thrown.
                this._products = (ProductSaleCachedData)ChildClassFactory.create<object>("lanvetor.evtedor.gameData.ProductSaleCachedData", Runtime.getField(value, "products", 1307662948, true));
            }
            
            if(Reflect.hasField(value, "research"))
            {
                this._research = new ResearchSaleCachedData(Runtime.getField(value, "research", 1130777435, true));
            }
            
            if(Reflect.hasField(value, "skillRerandom"))
            {
                this._skillRerandom = (UpgradesSaleCachedData)ChildClassFactory.create<object>("lanvetor.evtedor.gameData.UpgradesSaleCachedData", Runtime.getField(value, "skillRerandom", 984062119, true));
            }
            
            if(Reflect.hasField(value, "upgrades"))
            {
                this._upgrades = new MapItemUpgradeSaleCachedData(Runtime.getField(value, "upgrades", 1749832791, true));
            }
            
        }
        
        /// <summary>
        /// These events fire only when Dispatch replaces a whole slot, including replacement with
        /// null, so a handler may receive null.
        /// </summary>
        public event Action<MapItemUpgradeSaleCachedData> upgradesChanged;
        public event Action<UpgradesSaleCachedData> skillRerandomChanged;
        public event Action<ResearchSaleCachedData> researchChanged;
        public event Action<ProductSaleCachedData> productsChanged;
        public event Action<GemSaleCachedData> gemChanged;
        public event Action<CraftUpgradeSaleCachedData> craftChanged;
        public event Action<ChestSaleCachedData> chestsChanged;
        /// <summary>
        /// Read-only properties return the stored field through a protected _get_ helper, so
        /// outside subclasses a slot changes only through Dispatch.
        /// </summary>
        public MapItemUpgradeSaleCachedData upgrades
        {
            get
            {
                return this._get_upgrades();
            }
        }
        
        public UpgradesSaleCachedData skillRerandom
        {
            get
            {
                return this._get_skillRerandom();
            }
        }
        
        public ResearchSaleCachedData research
        {
            get
            {
                return this._get_research();
            }
        }
        
        public ProductSaleCachedData products
        {
            get
            {
                return this._get_products();
            }
        }
        
        public GemSaleCachedData gem
        {
            get
            {
                return this._get_gem();
            }
        }
        
        public CraftUpgradeSaleCachedData craft
        {
            get
            {
                return this._get_craft();
            }
        }
        
        public ChestSaleCachedData chests
        {
            get
            {
                return this._get_chests();
            }
        }
        
        /// <summary>
        /// Backing fields; null means the slot was absent in the source or was last dispatched as
        /// null.
        /// </summary>
        protected ChestSaleCachedData _chests;
        protected CraftUpgradeSaleCachedData _craft;
        protected GemSaleCachedData _gem;
        protected ProductSaleCachedData _products;
        protected ResearchSaleCachedData _research;
        protected UpgradesSaleCachedData _skillRerandom;
        protected MapItemUpgradeSaleCachedData _upgrades;
        protected ChestSaleCachedData _get_chests()
        {
                return this._chests;
        }
        
        protected CraftUpgradeSaleCachedData _get_craft()
        {
                return this._craft;
        }
        
        protected GemSaleCachedData _get_gem()
        {
                return this._gem;
        }
        
        protected ProductSaleCachedData _get_products()
        {
                return this._products;
        }
        
        protected ResearchSaleCachedData _get_research()
        {
                return this._research;
        }
        
        protected UpgradesSaleCachedData _get_skillRerandom()
        {
                return this._skillRerandom;
        }
        
        protected MapItemUpgradeSaleCachedData _get_upgrades()
        {
                return this._upgrades;
        }
        
        /// <summary>
        /// Applies one change addressed by a stack of keys whose top names a slot of this object.
        /// Example: a stack with "chests" on top and one more key below pops "chests", sees one key
        /// left and hands that stack to chests.Dispatch. A stack holding only "gem" replaces _gem
        /// with a new GemSaleCachedData built from value. Returns false only for a key it does not
        /// know.
        /// </summary>
        public virtual bool Dispatch(Stack<string> path, object value)
        {
            // Pop consumes the key even when it turns out to be unknown; Stack.Pop on an empty
            // stack throws InvalidOperationException, so callers must pass at least one key.
            var key = path.Pop();
            // True when keys remain below the popped one, meaning the change targets something
            // inside the slot rather than the slot itself.
            var continueDispatch = path.Count > 0;
            switch(key)
            {
                case "chests":
                    if(!continueDispatch)
                    {
                        // A null value clears the slot; any other value is wrapped in a fresh
                        // object, so code still holding the previous instance keeps the old data.
                        this._chests = value == null ? null : new ChestSaleCachedData(value);
                        // Checking for null before invoking avoids a NullReferenceException when
                        // no handler is subscribed.
                        if(this.chestsChanged != null)
                        {
                            this.chestsChanged(this._chests);
                        }
                        
                        break;
                    }
                    
                
                    // Forwarding needs the slot to be non-null, otherwise this call throws
                    // NullReferenceException. The nested result is not inspected, and this method
                    // still returns true.
                    this.chests.Dispatch(path, value);
                    break;
                case "craft":
                    if(!continueDispatch)
                    {
                        this._craft = value == null ? null : new CraftUpgradeSaleCachedData(value);
                        if(this.craftChanged != null)
                        {
                            this.craftChanged(this._craft);
                        }
                        
                        break;
                    }
                    
                
                    this.craft.Dispatch(path, value);
                    break;
                case "gem":
                    if(!continueDispatch)
                    {
                        this._gem = value == null ? null : new GemSaleCachedData(value);
                        if(this.gemChanged != null)
                        {
                            this.gemChanged(this._gem);
                        }
                        
                        break;
                    }
                    
                
                    this.gem.Dispatch(path, value);
                    break;
                case "products":
                    if(!continueDispatch)
                    {
                        // Uses the same factory path as the constructor, so a dispatched
                        // replacement has the same runtime type as the initial load.
                        this._products = value == null ? null : (ProductSaleCachedData)ChildClassFactory.create<object>("lanvetor.evtedor.gameData.ProductSaleCachedData", value);
                        if(this.productsChanged != null)
                        {
                            this.productsChanged(this._products);
                        }
                        
                        break;
                    }
                    
                
                    this.products.Dispatch(path, value);
                    break;
                case "research":
                    if(!continueDispatch)
                    {
                        this._research = value == null ? null : new ResearchSaleCachedData(value);
                        if(this.researchChanged != null)
                        {
                            this.researchChanged(this._research);
                        }
                        
                        break;
                    }
                    
                
                    this.research.Dispatch(path, value);
                    break;
                case "skillRerandom":
                    if(!continueDispatch)
                    {
                        this._skillRerandom = value == null ? null : (UpgradesSaleCachedData)ChildClassFactory.create<object>("lanvetor.evtedor.gameData.UpgradesSaleCachedData", value);
                        if(this.skillRerandomChanged != null)
                        {
                            this.skillRerandomChanged(this._skillRerandom);
                        }
                        
                        break;
                    }
                    
                
                    this.skillRerandom.Dispatch(path, value);
                    break;
                case "upgrades":
                    if(!continueDispatch)
                    {
                        this._upgrades = value == null ? null : new MapItemUpgradeSaleCachedData(value);
                        if(this.upgradesChanged != null)
                        {
                            this.upgradesChanged(this._upgrades);
                        }
                        
                        break;
                    }
                    
                
                    this.upgrades.Dispatch(path, value);
                    break;
                
                default:
                    // Pushing the key back restores the stack as received, so the caller can offer
                    // the same path to another dispatcher.
                    path.Push(key);
                    return false;
            }
            
            // Reached after a direct replacement or a forward.
            return true;
        }
        
        
    }
}
