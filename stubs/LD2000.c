/* Stand-in for LD2000.dll, the driver library of the QM2000 laser output board, which these
 * machines lack. It is not the device: it keeps frames, zones and colour registers in memory and
 * prints what the projector would show, so that LDCMDS32 can run. Built into libLD2000.so, the
 * name under which Mono loads "LD2000.dll". It exports only the calls that LDCMDS32's own code,
 * the example and the tests make; mask and activearray are ignored. */
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { int X, Y, Z, bb, rgb, x3D, y3D, grp, VOtype; } lpt;                     /* 36 bytes */
typedef struct { int VOflag, scanratemultiplier, abstractflag, ptsinframe; char framenote[24]; } lfr;
typedef struct { int colornumber, screenRed, screenGreen, screenBlue, colorch[6], intensity, Shutter; } creg;
typedef struct { unsigned char image[21400]; } ProjectionZone;  /* kept whole, as written */

typedef struct { lfr header; lpt *points; } frame;

static frame *frames;        /* NULL when no session is running */
static frame undo;
static int numframes, numpoints, workingframe, workingscanners, beeponerror;
static ProjectionZone zones[31];
static creg colorregs[64];

static void copyframe(frame *to, const frame *from)
{
    to->header = from->header;
    memcpy(to->points, from->points, sizeof(lpt) * (size_t)numpoints);
}

/* The working frame, or NULL outside a session. */
static frame *working(void)
{
    return frames ? &frames[workingframe] : NULL;
}

/* Clamps a point range to the working frame's points; returns its frame, or NULL if empty. */
static frame *range(int *frompt, int *topt)
{
    frame *f = working();
    if (!f) return NULL;
    if (*frompt < 0) *frompt = 0;
    if (*topt >= f->header.ptsinframe) *topt = f->header.ptsinframe - 1;
    return *frompt <= *topt ? f : NULL;
}

void InitialQMCheck(int *Status) { *Status = 0; }

void EndSession(void)
{
    int fr;
    if (!frames) return;
    for (fr = 0; fr < numframes; fr++) free(frames[fr].points);
    free(frames);
    free(undo.points);
    frames = NULL;
}

void BeginSession(int maxframes, int maxpoints, int maxbuffer, int numberofundos, int *Status)
{
    int fr;
    EndSession();
    numframes = maxframes > 0 ? maxframes : 1;
    numpoints = maxpoints > 0 ? maxpoints : 1;
    frames = calloc((size_t)numframes, sizeof(frame));
    for (fr = 0; fr < numframes; fr++) frames[fr].points = calloc((size_t)numpoints, sizeof(lpt));
    memset(&undo.header, 0, sizeof(lfr));
    undo.points = calloc((size_t)numpoints, sizeof(lpt));
    workingframe = 0;
    *Status = 0;
}

void CheckSession(int *Status) { *Status = frames ? 0 : -101; }

void SetWorkingScanners(int scannercode) { workingscanners = scannercode; }

void SetWorkingFrame(int fr)
{
    if (fr >= 0 && fr < numframes) workingframe = fr;
}

void WriteFrame(lfr *LDfr, lpt *LDpt)
{
    frame *f = working();
    if (!f) return;
    f->header = *LDfr;
    if (f->header.ptsinframe < 0) f->header.ptsinframe = 0;
    if (f->header.ptsinframe > numpoints) f->header.ptsinframe = numpoints;
    memcpy(f->points, LDpt, sizeof(lpt) * (size_t)f->header.ptsinframe);
}

void ReadFrame(lfr *LDfr, lpt *LDpt)
{
    frame *f = working();
    if (!f) return;
    *LDfr = f->header;
    memcpy(LDpt, f->points, sizeof(lpt) * (size_t)f->header.ptsinframe);
}

void MovePointsActive(int frompt, int topt, int Xmove, int Ymove, int Zmove, int mask, int *activearray)
{
    frame *f = range(&frompt, &topt);
    for (; f && frompt <= topt; frompt++) {
        f->points[frompt].X += Xmove;
        f->points[frompt].Y += Ymove;
        f->points[frompt].Z += Zmove;
    }
}

void ResizePointsActive(int frompt, int topt, float XresizePct, float YresizePct, float ZresizePct,
                        int XresizeCtr, int YresizeCtr, int ZresizeCtr, int mask, int *activearray)
{
    frame *f = range(&frompt, &topt);
    for (; f && frompt <= topt; frompt++) {
        lpt *p = &f->points[frompt];
        p->X = XresizeCtr + (int)lround((p->X - XresizeCtr) * (double)XresizePct / 100.0);
        p->Y = YresizeCtr + (int)lround((p->Y - YresizeCtr) * (double)YresizePct / 100.0);
        p->Z = ZresizeCtr + (int)lround((p->Z - ZresizeCtr) * (double)ZresizePct / 100.0);
    }
}

/* Turns a, b by degrees counterclockwise in their plane. */
static void turn(double *a, double *b, float degrees)
{
    double r = degrees * M_PI / 180.0, a0 = *a;
    *a = a0 * cos(r) - *b * sin(r);
    *b = a0 * sin(r) + *b * cos(r);
}

/* Rotates about the X axis, then Y, then Z, each by its angle in degrees, about the centre. */
void RotatePointsActive(int frompt, int topt, float XrotatePct, float YrotatePct, float ZrotatePct,
                        int XrotateCtr, int YrotateCtr, int ZrotateCtr, int mask, int *activearray)
{
    frame *f = range(&frompt, &topt);
    for (; f && frompt <= topt; frompt++) {
        lpt *p = &f->points[frompt];
        double x = p->X - XrotateCtr, y = p->Y - YrotateCtr, z = p->Z - ZrotateCtr;
        turn(&y, &z, XrotatePct);
        turn(&z, &x, YrotatePct);
        turn(&x, &y, ZrotatePct);
        p->X = XrotateCtr + (int)lround(x);
        p->Y = YrotateCtr + (int)lround(y);
        p->Z = ZrotateCtr + (int)lround(z);
    }
}

void CopyFrameActive(int sourcefr, int destfr, int *activearray)
{
    if (frames && sourcefr >= 0 && sourcefr < numframes && destfr >= 0 && destfr < numframes)
        copyframe(&frames[destfr], &frames[sourcefr]);
}

void FrameToUndoActive(int *activearray)
{
    if (frames) copyframe(&undo, working());
}

void UndoToFrameActive(int *activearray)
{
    if (frames) copyframe(working(), &undo);
}

void LoadShowStructures(const char *filename, int StructureTypes, int *Status)
{
    FILE *file = fopen(filename, "rb");
    *Status = file ? 0 : -401;
    if (file) fclose(file);
}

void OpenLDCommWindow(void) { }

void QM32BeepOnError(int QM32beepflag) { beeponerror = QM32beepflag; }

/* Prints what the projector would show. */
void DisplayFrame(int fr)
{
    int pt;
    const frame *f;
    if (!frames || fr < 0 || fr >= numframes) return;
    f = &frames[fr];
    printf("Frame %d \"%.24s\": %d points\n", fr, f->header.framenote, f->header.ptsinframe);
    for (pt = 0; pt < f->header.ptsinframe; pt++)
        printf("  %d: X %d Y %d Z %d colour %d\n", pt, f->points[pt].X, f->points[pt].Y, f->points[pt].Z, f->points[pt].rgb);
    fflush(stdout);
}

void ReadProjectionZone(int ZoneNumber, ProjectionZone *Zone)
{
    if (ZoneNumber >= 0 && ZoneNumber < 31) *Zone = zones[ZoneNumber];
}

void WriteProjectionZone(int ZoneNumber, ProjectionZone *Zone)
{
    if (ZoneNumber >= 0 && ZoneNumber < 31) zones[ZoneNumber] = *Zone;
}

void ReadColorReg(creg *colorreg)
{
    if (colorreg->colornumber >= 0 && colorreg->colornumber < 64) *colorreg = colorregs[colorreg->colornumber];
}

void WriteColorReg(creg *colorreg)
{
    if (colorreg->colornumber >= 0 && colorreg->colornumber < 64) colorregs[colorreg->colornumber] = *colorreg;
}
