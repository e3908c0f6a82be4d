using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A free nucleus tracks its own electron and muon shells; once bound into a Molecule most changes
/// are forwarded to boundTo instead.
/// </summary>
public class Nucleus : MonoBehaviour
{

    private float maxSpeed = 41.25F;
    public int protonCount;
    public float electronCount;
    public float muonCount;
    public bool isStatic;
    public float[] electronStates;
    public float[] muonStates;
    private float wForceMult = 0.080000006F;
    public Rigidbody2D theRB;
    private CircleCollider2D theColl;
    public GameLoop gl;
    public Vector2 forceIs;
    public Vector2 rotationForce;
    public Vector2 myPos;
    public Vector2 myVel;
    public Molecule boundTo;
    public bool isBoundToNull;
    public Nucleus wasBoundTo;
    public int innermostLayer;
    public int outermostLayer;
    public int outermostMuonLayer;
    public int waitToBond;
    public int waitToStatic;
    private bool started;
    private float orbitWidth = 200;
    public List<Vector2> orbitList;
    public bool isInBeam;
    public bool tempInBeam;
    public Vector2 savedWalkingForce;
    public GameObject electronShells;
    public GameObject muonShells;
    public SpinningCode spinningEHolder1, spinningEHolder2;
    private GameObject nucSR1, nucSR2;
    public bool isPlayer;
    public int boundStateJustChanged;
    public bool settingSize, settingRedraw;
    public FilterIssue theFI;

    public void CreateIt(int pCount, int eCount, bool isS)
    {
        isBoundToNull = true;
        outermostLayer = 0;
        innermostLayer = 10;
        electronShells = gameObject.transform.FindChild("ElectronRings").gameObject;
        muonShells = gameObject.transform.FindChild("MuonRings").gameObject;
        protonCount = pCount;
        electronCount = 0;
        muonCount = 0;
        isStatic = isS;
        electronStates = new float[5];
        muonStates = new float[5];
        waitToBond = 0;
        waitToStatic = 0;
        myVel = new Vector2(0,0);
        savedWalkingForce = new Vector2(0,0);
        forceIs = new Vector2(0,0);
        rotationForce = new Vector2(0,0);
        theColl = gameObject.GetComponent<CircleCollider2D>();
        theRB = gameObject.GetComponent<Rigidbody2D>();
        // Muted while seeding the starting electrons so addElectron does not play its sound for
        // each one.
        gl.ac.fakeMuted = true;
        for (int i = 0; i < eCount; i++)
        {
            addElectron();
        }
        gl.ac.fakeMuted = false;
        nucSR1 = gameObject.transform.FindChild("NucleusImage").FindChild("Hydrogen").gameObject;
        nucSR2 = gameObject.transform.FindChild("NucleusImage").FindChild("Helium").gameObject;
        if (gameObject.GetComponent<WalkingAround>() == null)
        {
            isPlayer = false;
        }
        else
        {
            isPlayer = true;
        }
        if ((!isStatic) && (!isPlayer))
        {
            nucSR1.transform.FindChild("HydrogenRed").gameObject.SetActive(false);
            nucSR1.transform.FindChild("HydrogenBlue").gameObject.SetActive(true);
            nucSR2.transform.FindChild("HeliumRed").gameObject.SetActive(false);
            nucSR2.transform.FindChild("HeliumBlue").gameObject.SetActive(true);
        }
        // lockDown must run before started is set, so the static red look is applied before the
        // first frame runs.
        lockDown();
        started = true;
        redrawMe();
        drawNucleusImage();
    }
    public void lockDown()
    {
        // Only static nuclei that are not in a molecule show the red locked images.
        if (!isStatic) { return; }
        if (!isBoundToNull) { return; }
        nucSR1.transform.FindChild("HydrogenRed").gameObject.SetActive(true);
        nucSR1.transform.FindChild("HydrogenBlue").gameObject.SetActive(false);
        nucSR2.transform.FindChild("HeliumRed").gameObject.SetActive(true);
        nucSR2.transform.FindChild("HeliumBlue").gameObject.SetActive(false);
    }
    public void unlockDown()
    {
        if (!isStatic) { return; }
        nucSR1.transform.FindChild("HydrogenRed").gameObject.SetActive(false);
        nucSR1.transform.FindChild("HydrogenBlue").gameObject.SetActive(true);
        nucSR2.transform.FindChild("HeliumRed").gameObject.SetActive(false);
        nucSR2.transform.FindChild("HeliumBlue").gameObject.SetActive(true);
    }
    public bool isBoundTo(Nucleus n2)
    {
        // boundTo is only read when isBoundToNull is false, so it can be stale or null otherwise.
        if (isBoundToNull) { return false; }
        if (n2 == boundTo.member1 || n2 == boundTo.member2) { return true; }
        return false;
    }
    public void drawNucleusImage()
    {
        GameObject nH = gameObject.transform.FindChild("NucleusImage").FindChild("Hydrogen").gameObject;
        GameObject nHe = gameObject.transform.FindChild("NucleusImage").FindChild("Helium").gameObject;
        if (protonCount == 1)
        {
            nH.SetActive(true);
            nHe.SetActive(false);
        }
        if (protonCount == 2)
        {
            nH.SetActive(false);
            nHe.SetActive(true);
        }
    }
    public void addHeat()
    {
        if (!isBoundToNull)
        {
            boundTo.addHeat();
        }
    }
    public void addElectron()
    {
        if (!isBoundToNull)
        {
            boundTo.addElectron();
            return;
        }
        electronCount++;
        // Each state holds at most two; the new one goes into the first state with room, and if
        // all five are full the count rises with no state filled.
        for (int i = 0; i < electronStates.Length; i++)
        {
            if (electronStates[i] < 2)
            {
                electronStates[i]++;
                break;
            }
        }
        // Total charge may not exceed protonCount; excess electrons are dropped from the innermost
        // filled state first. With one proton, adding a second electron removes one straight away.
        while (electronCount + muonCount > protonCount)
        {
            for (int i = 0; i < electronStates.Length; i++)
            {
                if (electronStates[i] > 0)
                {
                    electronStates[i] -= 1;
                    electronCount -= 1;
                    break;
                }
            }
        }
        gl.ac.playElectronGot(isPlayer);
        settingRedraw = true;
    }
    public void removeElectron() {
        if (!isBoundToNull) {
            boundTo.removeElectron();
            return;
        }
        if (electronCount == 0) { return; }
        for (int i = 0; i < electronStates.Length; i++)
        {
            if (electronStates[i] > 0)
            {
                electronStates[i] -= 1;
                electronCount -= 1;
                break;
            }
        }
        gl.ac.playElectronGot(isPlayer);
        settingRedraw = true;
    }
    public void addMuon()
    {
        if (!isBoundToNull)
        {
            boundTo.addMuon();    
            return;
        }
        muonCount++;
        for (int i = 0; i < muonStates.Length; i++)
        {
            if (muonStates[i] < 2)
            {
                muonStates[i]++;
                break;
            }
        }
        // Muons obey the same cap but only muons are dropped here, so adding a muon to a full
        // nucleus removes the new muon itself.
        while (electronCount + muonCount > protonCount)
        {
            for (int i = 0; i < muonStates.Length; i++)
            {
                if (muonStates[i] > 0)
                {
                    muonStates[i] -= 1;
                    muonCount -= 1;
                    break;
                }
            }
        }
        gl.ac.playElectronGot(isPlayer);
        settingRedraw = true;
    }
    public void preUpdate() {
        if (isPlayer)
        {
            gameObject.GetComponent<WalkingAround>().UpdateYeah();
        }
    }
    public void UpdateYeah()
    {
        if (!started) { return; }
        // The beam flag is latched from tempInBeam and cleared only on frames where the funnels
        // were not just checked, so a check sets it for the next pass.
        if (!gl.funnelsJustChecked)
        {
            if (tempInBeam)
            {
                isInBeam = true;
            }
            else
            {
                isInBeam = false;
            }
            tempInBeam = false;
        }
        if (!isBoundToNull)
        {
            // Only member1 drives the molecule update so it runs once per frame, not once per
            // member.
            if (boundTo.member1 == this)
            {
                boundTo.UpdateYeah();
            }
        }
        if (boundStateJustChanged > 0) { boundStateJustChanged--; }
        if (waitToBond > 0) { waitToBond--; }
        // When the countdown reaches zero the static nucleus locks again and stops taking forces.
        if (waitToStatic > 0)
        {
            waitToStatic--;
            if (waitToStatic == 0)
            {
                lockDown();
            }
        }
        float velMult = 15;
        myVel.x = theRB.velocity.x * velMult;
        myVel.y = theRB.velocity.y * velMult;
        myVel.x += 10 * forceIs.x * Time.deltaTime;
        myVel.y += 10 * forceIs.y * Time.deltaTime;
        myVel.x += savedWalkingForce.x;
        myVel.y += savedWalkingForce.y;
        savedWalkingForce.x = 0; savedWalkingForce.y = 0;
        // While a static nucleus waits to relock, velocity skips damping and the speed cap.
        if ((waitToStatic == 0)||(isPlayer)||(!isBoundToNull))
        {
            // Frame-rate independent damping: 0.93 per 1/30 s, so at 30 fps the factor is 0.93
            // once and at 60 fps it is about 0.964 each frame.
            myVel.x *= Mathf.Pow(0.93f, (30 * Time.deltaTime));
            myVel.y *= Mathf.Pow(0.93f, (30 * Time.deltaTime));
            float curSpeed = Mathf.Sqrt(myVel.x * myVel.x + myVel.y * myVel.y);
            if (curSpeed > maxSpeed)
            {
                myVel.x /= (curSpeed / maxSpeed);
                myVel.y /= (curSpeed / maxSpeed);
            }
        }
        // A static, unbound, settled and nearly still nucleus becomes a trigger so it stops
        // pushing other bodies while still detecting overlaps.
        if ((isStatic) && (isBoundToNull) && (waitToStatic == 0) && (myVel.x * myVel.x + myVel.y * myVel.y < 1))
        {
            theColl.isTrigger = true;
        }
        else
        {
            theColl.isTrigger = false;
        }
        forceIs.x = 0;
        forceIs.y = 0;
        if (!isBoundToNull)
        {

            boundTo.rotateIt(this);
        }
        // A NaN or infinite velocity would poison the rigidbody, so it is reset to zero before
        // being written back.
        if ((myVel.x == Mathf.Infinity)||(myVel.x == Mathf.NegativeInfinity)||(float.IsNaN(myVel.x)) || (myVel.y == Mathf.Infinity) || (myVel.y == Mathf.NegativeInfinity) || (float.IsNaN(myVel.y)))
        {
            myVel.x = 0;
            myVel.y = 0;
        }
        // myVel is kept 15 times larger than the rigidbody velocity; dividing by velMult here
        // undoes the scaling from the start of the method.
        theRB.velocity = new Vector2(myVel.x / velMult, myVel.y / velMult);
        setPosition();
        if (settingRedraw) { redrawMe(); }
        if (settingSize) { setSize(); }

        if (isPlayer)
        {
            if (isBoundToNull)
            {
                gl.ld.st.setDisplayStrength(1);
            }
            else
            {
                gl.ld.st.setDisplayStrength(2);
            }
        }
    }
    void OnTriggerEnter2D(Collider2D Bam)
    {
        if (Bam.gameObject.tag=="Switch")
        {
            Switches s = Bam.gameObject.GetComponent<Switches>();
            s.touchItEnter();
        }        
        else if (Bam.gameObject.tag=="ElectronSpot")
        {
            if ((Bam.gameObject.GetComponent<ElectronMovingShrinking>() != null))
            {
                if (!Bam.gameObject.GetComponent<ElectronMovingShrinking>().isMuon) { addElectron(); }
                else { addMuon(); }
            }
            else if ((Bam.gameObject.GetComponent<ElectronMoving>() != null))
            {
                if (!Bam.gameObject.GetComponent<ElectronMoving>().isMuon) { addElectron(); }
                else { addMuon(); }
            }
            gl.snatchElectron(Bam.gameObject);
        }
        else if ((isPlayer)&&(Bam.gameObject.tag == "Goal"))
        {
            gl.wonIt(gameObject.transform.position);
            gl.deathAnimation(gameObject.transform.position);
            gameObject.SetActive(false);
            if (boundTo != null) {
                boundTo.member1.gameObject.SetActive(false);
                boundTo.member2.gameObject.SetActive(false);
            }
        }
        else if ((Bam.gameObject.tag == "Token")&&(Bam.gameObject.GetComponent<Laser>() != null))
        {
            Laser laser = Bam.gameObject.GetComponent<Laser>();
            laser.gameObject.SetActive(false);
            gl.fireLaser(laser.strength);
        }
    }
    void OnCollisionStay2D(Collision2D Bam)
    {
        // Contact effects are shown for the player, or for a molecule that holds the player, up to
        // the number of pooled particle objects.
        if ((isPlayer) || ((!isBoundToNull)&&((boundTo.member1.isPlayer)||(boundTo.member2.isPlayer))) )
        {
            for (int i = 0; i < Bam.contacts.Length; i++)
            {
                if (i < gl.tw.thePs.Length)
                {
                    gl.tw.thePs[i].transform.position = new Vector3(Bam.contacts[i].point.x, Bam.contacts[i].point.y, gl.tw.thePs[i].transform.position.z);
                    gl.tw.thePs[i].SetActive(true);
                    gl.tw.theQs[i].activateMe();                    
                }
            }
        }
    }
    void bounceFromWall(GameObject theGO)
    {
        gl.ac.playFilter();
        // Walls rotated under 45 degrees count as horizontal and push on y; others push on x,
        // always at a fixed speed of 4 away from the wall centre.
        if (theGO.transform.localRotation.eulerAngles.z < 45)
        {
            float dist = gameObject.transform.position.y - theGO.transform.position.y;
            if (dist > 0)
            {
                Vector2 tempV = new Vector2(theRB.velocity.x, 4f);
                theRB.velocity = tempV;
            }
            else
            {
                Vector2 tempV = new Vector2(theRB.velocity.x, -4f);
                theRB.velocity = tempV;
            }
        }
        else
        {
            float dist = gameObject.transform.position.x - theGO.transform.position.x;
            if (dist > 0)
            {
                Vector2 tempV = new Vector2(4f, theRB.velocity.y);
                theRB.velocity = tempV;
            }
            else
            {
                Vector2 tempV = new Vector2(-4f, theRB.velocity.y);
                theRB.velocity = tempV;
            }
        }
    }
    void OnCollisionEnter2D(Collision2D other) {
        gl.ac.playWall();
    }
	void OnTriggerStay2D(Collider2D Bam) {

        if (Bam.gameObject.tag == "Switch")
        {
            Switches s = Bam.gameObject.GetComponent<Switches>();

            s.touchItStay();
        }
        else if ((Bam.gameObject.tag=="MultipleWall")&&(isBoundToNull)&&(boundStateJustChanged == 0))
        {
            bounceFromWall(Bam.gameObject);
            if (theFI != null)
            {
                theFI.setParticlesGoing(2);
            }
        }
        else if ((Bam.gameObject.tag == "SingleWall") && (!isBoundToNull) && (boundStateJustChanged == 0))
        {
            bounceFromWall(Bam.gameObject);
            if (theFI != null)
            {
                theFI.setParticlesGoing(1);
            }
        }
        else if ((Bam.gameObject.tag=="NanoSphere"))
        {
            NanoSphere n = Bam.gameObject.GetComponent<NanoSphere>();

            // Each sphere gives energy once; impotent marks it as spent until something else
            // resets it.
            if ((n.isOn) && (!n.impotent)) { 
                if (n.myEnergy == 1) {
                    addEnergy(10, true, true);
                }
                if (n.myEnergy == 2)
                {
                    addEnergy(2, true, true);
                }
                if (n.myEnergy == 3)
                {
                    addEnergy(.5f, true, true);
                }
                n.impotent = true;
            }
        }
        else if ((Bam.gameObject.tag == "TokenButton")&&(Bam.gameObject.GetComponent<LaserButton>() != null))
        {
            LaserButton l = Bam.gameObject.GetComponent<LaserButton>();
            if (l.strikeIt())
            {
                gl.fireLaserRepeat(l.strength);
            }
        }
    }
    void OnTriggerExit2D(Collider2D Bam)
    {
        if (Bam.gameObject.tag == "Switch")
        {
            Switches s = Bam.gameObject.GetComponent<Switches>();

            s.touchItExit();
        }
    }
    public void addForceW(float xIs, float yIs) {
        // Forces are ignored only for a static nucleus that is free and already relocked.
        if ((isStatic)&&(isBoundToNull)&& (waitToStatic == 0)) { return; }
        forceIs.x += (wForceMult)*xIs;
        forceIs.y += (wForceMult)*yIs;
    }
    public void addForceE(float xIs, float yIs)
    {
        if ((isStatic) && (isBoundToNull) && (waitToStatic == 0))
        { return; }
        forceIs.x += (xIs);
        forceIs.y += (yIs);
    }
    public void setPosition()
    {
        // Board units map to world units at 40/60, offset from the board minimum;
        // clearForceAndFindPosition applies the inverse.
        float mult = 40f / 60f;
        float origX = Constants.kMinXBoard;
        float origY = Constants.kMinYBoard;
        gameObject.transform.localPosition = new Vector3(((myPos.x) * mult + origX), ((myPos.y) * mult + origY), -5);
    }
    public bool addEnergy(float amount)
    {
        return (addEnergy(amount, true, false));
    }
    public bool addEnergy(float amount, bool checkForMolecule, bool focusedBeam)
    {
        // In a molecule the energy goes to the molecule, from a focused beam always, otherwise
        // only through member1 so it is not counted twice; it then reports false.
        if ((checkForMolecule)&&(!isBoundToNull))
        {
            if ((focusedBeam)||(boundTo.member1 == this))
            {
                boundTo.addEnergy(amount);
            }
            return false;
        }
        // Energy 10 lifts state 0 to 1, 2 lifts 1 to 2, and 0.5 lifts 2 to 3 or 3 to 4; with
        // nothing to lift, 10 and 2 remove the lowest electron at or above their level.
        bool didSomething = false;
        if (amount == 10)
        {
            if (electronStates[0] > 0)
            {
                electronStates[1]++;
                electronStates[0]--;
                didSomething = true;
            }
            else if (electronStates[1]>0)
            {
                electronStates[1]--;
                electronCount--;
                didSomething = true;
            }
            else if (electronStates[2] > 0)
            {
                electronStates[2] -= 1;
                electronCount--;
                didSomething = true;
            }
            else if (electronStates[3] > 0)
            {
                electronStates[3] -= 1;
                electronCount--;
                didSomething = true;
            }
            else if (electronStates[4] > 0)
            {
                electronStates[4] -= 1;
                electronCount--;
                didSomething = true;
            }
        }
        else if (amount == 2)
        {
            if (electronStates[1] > 0)
            {
                electronStates[2]++;
                electronStates[1]--;
                didSomething = true;
            }
            else if (electronStates[2] > 0)
            {
                electronStates[2] -= 1;
                electronCount--;
                didSomething = true;
            }
            else if (electronStates[3] > 0)
            {
                electronStates[3] -= 1;
                electronCount--;
                didSomething = true;
            }
            else if (electronStates[4] > 0)
            {
                electronStates[4] -= 1;
                electronCount--;
                didSomething = true;
            }
        }
        else if (amount == .5)
        {
            if (electronStates[2] > 0)
            {
                electronStates[3]++;
                electronStates[2]--;
                didSomething = true;
            }
            else if (electronStates[3] > 0)
            {
                electronStates[3]--;
                electronStates[4]++;
                didSomething = true;
            }
        }
        settingRedraw = true;
        return didSomething;
    }
    public void redrawMe() {
        // Cleared first so a redraw handed to the molecule does not repeat every frame.
        settingRedraw = false;
        if (!isBoundToNull)
        {
            boundTo.redrawMe(this);
            return;
        }
        while (orbitList.Count > 0)
        {
            orbitList.RemoveAt(0);
        }
        if (isPlayer)
        {
            int[] tempECount = { Mathf.RoundToInt(electronStates[0]), Mathf.RoundToInt(electronStates[1]), Mathf.RoundToInt(electronStates[2]) };
            gl.theMeter.setMeter(tempECount);
        }
        clearAllOrbits();
        // Electrons are dropped before muons here; didIt stops a loop over states when no electron
        // is left.
        while (electronCount + muonCount > protonCount)
        {
            bool didIt = false;
            for (int i = 0; i < electronStates.Length; i++)
            {
                if (electronStates[i] > 0)
                {
                    electronStates[i] -= 1;
                    electronCount -= 1;
                    didIt = true;
                    break;
                }
            }
            if (!didIt)
            {
                for (int i = 0; i < muonStates.Length; i++)
                {
                    if (muonStates[i] > 0)
                    {
                        muonStates[i] -= 1;
                        muonCount -= 1;
                        break;
                    }
                }
            }
        }
        spinningEHolder1.gameObject.SetActive(false);
        spinningEHolder2.gameObject.SetActive(false);
        bool heldFirstEH = false;
        int oL = -1;
        int innerMostLayer = 10;
        for (int i = 0; i < electronStates.Length; i++)
        {
            if (electronStates[i] == 1)
            {
                addOrbit(i, 1, true);
                if (heldFirstEH) 
                {
                    spinningEHolder2.gameObject.SetActive(true);
                    spinningEHolder2.setLengthAndSpeed(whatRadiusForE(i+1,0),4, boundTo);
                }
                else
                {
                    heldFirstEH = true;
                    spinningEHolder1.gameObject.SetActive(true);
                    spinningEHolder1.setLengthAndSpeed(whatRadiusForE(i + 1, 0), 4, boundTo);
                }
                
                oL = i;
                if (innerMostLayer == 10) { innerMostLayer = i; }
            }
            else if (electronStates[i] == 2)
            {
                addOrbit(i, 2, true);
                oL = i;
                spinningEHolder2.gameObject.SetActive(true);
                spinningEHolder2.setLengthAndSpeed(whatRadiusForE(i + 1, 0), 4, boundTo);
                spinningEHolder1.gameObject.SetActive(true);
                spinningEHolder1.setLengthAndSpeed(whatRadiusForE(i + 1, 0), 4, boundTo);
                if (innerMostLayer == 10) { innerMostLayer = i; }
            }
        }
        // Layers are 1-based with 0 meaning none; innermostLayer becomes 11 when there are no
        // electrons.
        outermostLayer = oL + 1;
        innermostLayer = innerMostLayer+1;
        // The player always shows at least the first two empty rings.
        if (isPlayer && oL < 2) { oL = 2; }
        for (int i = 0; i < oL; i++)
        {
            if (electronStates[i] == 0)
            {
                addOrbit(i, 0, true);
            }
            else
            {
                addOrbit(i, 0, true);
            }
        }
        int oLM = -1;
        for (int i = 0; i < muonStates.Length; i++)
        {
            if (muonStates[i] == 1)
            {
                addOrbit(i, 1, false);
                oLM = i;
            }
            else if (muonStates[i] == 2)
            {
                addOrbit(i, 2, false);
                oLM = i;
            }
        }
        outermostMuonLayer = oLM + 1;
        settingSize = true;
    }
    public void clearAllOrbits()
    {
        for (int i = 0; i < electronShells.transform.childCount; i++)
        {
            electronShells.transform.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < muonShells.transform.childCount; i++)
        {
            muonShells.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
    public void addOrbit(int which, int howMany, bool isElectron) {
        // Only four ring objects exist per kind, so states past index 3 draw no ring.
        if (which > 3) { return; }
        int layer = which + 1;
        string name = "ring" + layer;
        if (howMany == 0) { name += "e"; }
        if (howMany == 1) { name += "f"; }
        if (howMany == 2) { name += "ff"; }
        GameObject target = null;
        if (isElectron)
        {
            target = electronShells.transform.FindChild(name).gameObject;
        }
        else
        {
            target = muonShells.transform.FindChild(name).gameObject;
        }
        target.SetActive(true);
        if (!isBoundToNull)
        {

            float angleIs = boundTo.angleIs;
            float origWidth = (which+1) * orbitWidth;
            // In a molecule the ring is stretched along the bond: width doubles the radius and
            // adds 320 per unit of bond length. Layer 1 with length 0.5 gives 560/400 = 1.4
            // horizontal scale.
            float newWidth = origWidth * 2 + boundTo.lengthIs * 320;
            float scaler = newWidth / (2 * origWidth);
            float centerX = ((-boundTo.member1.gameObject.transform.position.x + boundTo.member2.gameObject.transform.position.x)*.5f);
            float centerY = ((-boundTo.member1.gameObject.transform.position.y + boundTo.member2.gameObject.transform.position.y) * .5f);
            target.transform.localPosition = new Vector3(centerX, centerY, 0);
            target.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, angleIs * 180f / Mathf.PI));
            target.transform.localScale = new Vector3(scaler, 1, 1);
            spinningEHolder1.transform.localPosition = new Vector3(centerX, centerY, -.2f);
            spinningEHolder2.transform.localPosition = new Vector3(centerX, centerY, -.2f);
        }
        else
        {
            target.transform.localPosition = new Vector3(0, 0, 0);
            target.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            target.transform.localScale = new Vector3(1, 1, 1);
            spinningEHolder1.transform.localPosition = new Vector3(0, 0, -.2f);
            spinningEHolder2.transform.localPosition = new Vector3(0, 0, -.2f);
        }

    }
    public void drawCircle(float radIs, int type) {
        // Radius is scaled to the screen with 480 pixels of height as the reference.
        radIs *= Screen.height / 480f;
        float angleIs;
        for (int i = 0; i < 40; i++)
        {
            angleIs = (float)i / 40 * Mathf.PI * 2;
            orbitList.Add(new Vector2(radIs * Mathf.Cos(angleIs), radIs * Mathf.Sin(angleIs)));
        }
    }
    public float whatRadiusForE(int oL, int oLM)
    {
		float result = .12f;
		if (oL == 0) {
		}
		if (oL == 1) {
			result = 1.1f*orbitWidth/480f;
		}
		if (oL == 2) {
			result = 1.95f*orbitWidth/480f;
		}
		if (oL == 3) {
			result = 2.9f*orbitWidth/480f;
		}
		if (oL == 4) {
			result = 3.7f*orbitWidth/480f;
		}
        // Results are in collider units; layer 2 gives 1.95*200/480 - 0.1, about 0.71.
        result -= .1f;
        return result;
    }
    float whatRadius(int oL, int oLM) {
		float result = .12f;
        if (oL == 0) {
            if (oLM == 0)
            {
                result = .118f;
                // The second assignment wins, so a bare nucleus has radius 0.198 - 0.1 = 0.098.
                result = .198f;
            }
			else if (oLM == 1) {
				result = .15f;
			}
			else if (oLM >= 2) {
				result = .22f;
			}
		}
		if (oL == 1) {
			result = 1f*orbitWidth/480f;
		}
		if (oL == 2) {
			result = 1.85f*orbitWidth/480f;
		}
		if (oL == 3) {
			result = 2.8f*orbitWidth/480f;
		}
		if (oL == 4) {
			result = 3.6f*orbitWidth/480f;
        }
        result -= .1f;
        return result;
    }
    public void setSize() {
        float targ = whatRadius(outermostLayer, outermostMuonLayer);
        float cur = theColl.radius;
        if (cur == targ) {
            settingSize = false; return;
        }
        // The collider shrinks at once but grows by 0.03 per frame until it reaches the target, so
        // nearby bodies are pushed gently.
        if (cur > targ){
            theColl.radius = targ;
            settingSize = false; 
        }
        cur += .03f;
        if (cur > targ){cur = targ; settingSize = false;}
        theColl.radius = cur;
    }
    public void clearForceAndFindPosition() {
        forceIs.x = 0;
        forceIs.y = 0;
        float mult = 40f / 60f;
        float origX = Constants.kMinXBoard;
        float origY = Constants.kMinYBoard;
        myPos.x = (gameObject.transform.localPosition.x - origX) / mult ;
        myPos.y = (gameObject.transform.localPosition.y - origY) / mult;
    }
    public void destroyMe()
    {
        List<GameObject> allChildren = new List<GameObject>();
        foreach (Transform child in this.gameObject.transform)
        {
            allChildren.Add(child.gameObject);
        }        
        // Children are collected first because destroying while walking the transform would change
        // the collection being walked.
        allChildren.ForEach(child => Destroy(child));
    }
}
