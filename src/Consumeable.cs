/*
 * Abstract base for shop items that can be bought, held, thrown and consumed, built on the flags
 * and fields of Interactable. Interact consumes a held, non-empty item and otherwise buys an
 * unbought one. ObjectAction toggles between holding the item in the player's hand and throwing
 * it. Subclasses call Throw from Update to charge the throw while "Alt Action" is held. Starting
 * consumption sets isConsuming. Subclasses then drain amountToConsume and call
 * StopConsumeAnimation, which hands control back to the player and either trashes the item or
 * leaves it empty.
 */
using System.Collections;
using UnityEngine;

public abstract class Consumeable : Interactable
{
    [HideInInspector]public float amountToConsume;

    public override void Interact()
    {
        // canConsume is only set to true by Hold and only cleared by release or consumption, so
        // consuming requires the item to be in hand first. A bought item that is empty falls
        // through both branches and ignores Interact.
        if (canConsume && !isEmpty)
        {
            StartCoroutine(StartConsumeAnimation());
        }
        else if (!isBought)
        {
            BuyProduct();
        }
    }

    public override void ObjectAction()
    {
        if (isBought)
        {
            if (!isHolding && canHold)
            {
                Hold();
            }
            else
            {
                // Once canHold is set to false the inner check always passes, so this branch
                // always releases and throws the item.
                canHold = false;
                
                if (!canHold)
                {
                    Release_Throw();
                }
            }
        }
    }
    
    public override void Throw()
    {
        if (Input.GetButton("Alt Action"))
        {
            if (isHolding && !isConsuming)
            {
                isCharging = true;
                
                // The slider shows the charge from before this frame's increment, so the display
                // trails by one step.
                UIElements.ChargeSliderValue(chargeLevel);
                UIElements.ShowChargeSlider();
                if (isCharging)
                {
                    // The charge can pass maxCharge by up to one step before it is clamped. For
                    // example, with a max of 10, a value of 9.9 plus a 0.2 step gives 10.1, and
                    // the next frame sets it to 10.
                    chargeLevel = chargeLevel >= maxCharge ? maxCharge : chargeLevel + (Time.deltaTime * chargeSpeed);
                }
            }
        }
        else
        {
            isCharging = false;
            // Letting go of the button resets the charge, so a charge only lasts while the button
            // stays down.
            chargeLevel = 0;
            UIElements.HideChargeSlider();
        }
    }
    
    public virtual void BuyProduct()
    {
        // When money is short, nothing happens: there is no sound, no state change and no event.
        if (Vitals.money >= productCost)
        {
            SFX_Storage.cashRegisterSFX();
            isBought = true;
            canBuy = false;
            // The purchase event is only raised while a quest is assigned.
            if (QuestGiver.IsAssigned())
            {
                ShopEventHandler.ProductBought(this);
            }
            // Clock reads this shared flag at each day rollover to advance shopRespawnDays.
            Shop.productIsBought = true;
            Player.instance.GetComponent<Vitals>().SpendMoney(productCost);
        }
    }

    private void Hold()
    {
        S_Transform.MoveToParent(_transform, playerHand, -0.15f, .25f, 0.5f, rb);
        if (this is Food)

        {
            // Food items get a second MoveToParent call with a 0.35 offset in place of 0.25.
            S_Transform.MoveToParent(_transform, playerHand, -0.15f, .35f, 0.5f, rb);
        }

        // The holding flags are only set if the item really ended up parented to the hand.
        if (transform.parent == playerHand)
        {
            canConsume = true;
            isHolding = true;
        }
    }

    private void Release_Throw()
    {
        S_Transform.RemoveFromParentAndThrowObject(_transform, playerHand, rb, chargeLevel);
        canHold = true;
        isHolding = false;
        canConsume = false;
        isCharging = false;
        chargeLevel = 0;
        UIElements.HideChargeSlider();
    }

    private IEnumerator StartConsumeAnimation()
    {
        // Interaction stays disabled until StopConsumeAnimation turns it back on, so every started
        // consumption has to reach that method.
        Player.instance.GetComponent<PlayerInteraction>().canInteract = false;
        S_Transform.MoveToParent(_transform, playerHand, -0.15f, -0.2f, 0.25f, rb);

        // The animator is resolved here and reused by StopConsumeAnimation, so the stop must not
        // run before a start.
        animator = GetComponentInParent<Animator>();
        animator.SetBool("isConsuming", true);

        isConsuming = true;

        if (this is Drink)
        {
            // The drink sound loops until StopConsumeAnimation calls StopAudioSourceLoop.
            SFX_Storage.drinkSFX();
        }
        yield return null;
    }

    public IEnumerator StopConsumeAnimation()
    {
        if (this is IAlcohol)
        {
            SFX_Storage.burpSFX();
        }

        animator.SetBool("isConsuming", false);
        canConsume = false;
        isHolding = false;
        S_Transform.RemoveFromParent(_transform);
        Player.instance.GetComponent<PlayerInteraction>().canInteract = true;

        // Food and Drug items are sent to the trash bin. Other consumables stay in the world,
        // marked empty and detached.
        if ((this is Food || this is Drug))
        {
            S_Transform.MoveObjectToTrashBin(_transform, 0, 0, 0);
        }
        else
        {
            isEmpty = true;
            if (isEmpty)
            {
                S_Transform.RemoveFromParent(_transform, rb);
            }
        }

        SFX_Storage.StopAudioSourceLoop();
        yield return null;
    }
}
