/***********************************************************
 * EDRApi.c
 *	STAND-IN for the boards' native driver EDRApi (a device, not rebuilt here).
 *	It simulates the boards that a plain text file describes: the environment
 *	variable EDRAPI_BOARDS names the file (stubs/boards.txt is a sample), and it
 *	is read again on each call, so values can be changed while recording.
 *	Only the functions that src/EDRE/API.cs calls and the program uses are here.
 ***********************************************************/
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <pthread.h>

#define MAX_BOARDS	16
#define MAX_ITEMS	64

#define EDRE_OK		0
#define EDRE_BAD_SN	-3
#define EDRE_BAD_DEVICE	-4
#define EDRE_BAD_PORT	-13
#define EDRE_BAD_PARAMETER	-14
#define EDRE_BAD_QUERY	-18
#define EDRE_BAD_CHAN	-19
#define EDRE_BAD_CT	-21

typedef struct
{
	int serial, type, bus, adc, dac, tmp, ct, width, cjc_chan, cjc_uv;
	int nports, nmodes, nranges;
	int ports[MAX_ITEMS];		/* DIOQRYPORT answer: 1 in, 0 out, 3 in and out */
	int modes[MAX_ITEMS];
	int ranges[MAX_ITEMS];
	int ain[MAX_ITEMS];		/* microvolts */
	int din[MAX_ITEMS];		/* input port values */
	int count[MAX_ITEMS];		/* counter pulse counts */
} BOARD;

/* What the program wrote: a port's value or a counter's load, by serial number. */
typedef struct
{
	int serial, kind, index, value;
} KEPT;

static BOARD m_boards[MAX_BOARDS];
static int m_count;
static KEPT m_kept[MAX_BOARDS * MAX_ITEMS * 2];
static int m_keptCount;
static pthread_mutex_t m_mutex = PTHREAD_MUTEX_INITIALIZER;

/***********************************************************
 * ReadList()
 *	Read the numbers after a key into list, return how many
 ***********************************************************/
static int ReadList(char *rest, int *list)
{
	int n = 0;
	char *word;

	for(word = strtok(rest, " \t\r\n"); word != NULL && n < MAX_ITEMS; word = strtok(NULL, " \t\r\n"))
	{
		if(strcmp(word, "in") == 0)
			list[n++] = 1;
		else if(strcmp(word, "out") == 0)
			list[n++] = 0;
		else if(strcmp(word, "inout") == 0)
			list[n++] = 3;
		else
			list[n++] = (int)strtol(word, NULL, 0);
	}
	return n;
}

/***********************************************************
 * LoadBoards()
 *	Read the board file named by EDRAPI_BOARDS
 ***********************************************************/
static void LoadBoards(void)
{
	char line[1024], key[32];
	int list[MAX_ITEMS], n, len;
	const char *name = getenv("EDRAPI_BOARDS");
	FILE *file = (name != NULL) ? fopen(name, "r") : NULL;
	BOARD *b = NULL;

	m_count = 0;
	if(file == NULL)
		return;
	while(fgets(line, sizeof(line), file) != NULL)
	{
		char *hash = strchr(line, '#');
		if(hash != NULL)
			*hash = '\0';
		if(sscanf(line, "%31s%n", key, &len) != 1)
			continue;
		n = ReadList(line + len, list);
		if(strcmp(key, "board") == 0)
		{
			if(m_count == MAX_BOARDS || n < 1)
				break;
			b = &m_boards[m_count++];
			memset(b, 0, sizeof(BOARD));
			b->serial = list[0];
			b->cjc_chan = -1;
		}
		else if(b == NULL || n < 1)
			continue;
		else if(strcmp(key, "type") == 0)	b->type = list[0];
		else if(strcmp(key, "bus") == 0)	b->bus = list[0];
		else if(strcmp(key, "adc") == 0)	b->adc = list[0];
		else if(strcmp(key, "dac") == 0)	b->dac = list[0];
		else if(strcmp(key, "tmp") == 0)	b->tmp = list[0];
		else if(strcmp(key, "ct") == 0)		b->ct = list[0];
		else if(strcmp(key, "width") == 0)	b->width = list[0];
		else if(strcmp(key, "ports") == 0)	{ b->nports = n; memcpy(b->ports, list, sizeof(list)); }
		else if(strcmp(key, "modes") == 0)	{ b->nmodes = n; memcpy(b->modes, list, sizeof(list)); }
		else if(strcmp(key, "ranges") == 0)	{ b->nranges = n; memcpy(b->ranges, list, sizeof(list)); }
		else if(strcmp(key, "ain") == 0)	memcpy(b->ain, list, sizeof(list));
		else if(strcmp(key, "din") == 0)	memcpy(b->din, list, sizeof(list));
		else if(strcmp(key, "count") == 0)	memcpy(b->count, list, sizeof(list));
		else if(strcmp(key, "cjc") == 0 && n == 2)
		{
			b->cjc_chan = list[0];
			b->cjc_uv = list[1];
		}
	}
	fclose(file);
}

/***********************************************************
 * Board()
 *	Lock, read the file again and find the board by serial number
 ***********************************************************/
static BOARD *Board(int sn)
{
	pthread_mutex_lock(&m_mutex);
	LoadBoards();
	for(int i = 0; i < m_count; i++)
	{
		if(m_boards[i].serial == sn)
			return &m_boards[i];
	}
	return NULL;
}

static int Done(int result)
{
	pthread_mutex_unlock(&m_mutex);
	return result;
}

static KEPT *Kept(int sn, int kind, int index, int create)
{
	for(int i = 0; i < m_keptCount; i++)
	{
		if(m_kept[i].serial == sn && m_kept[i].kind == kind && m_kept[i].index == index)
			return &m_kept[i];
	}
	if(!create || m_keptCount == (int)(sizeof(m_kept) / sizeof(m_kept[0])))
		return NULL;
	m_kept[m_keptCount].serial = sn;
	m_kept[m_keptCount].kind = kind;
	m_kept[m_keptCount].index = index;
	m_kept[m_keptCount].value = 0;
	return &m_kept[m_keptCount++];
}

static int Item(int param, int count, const int *list)
{
	return (param >= 0 && param < count) ? list[param] : EDRE_BAD_PARAMETER;
}

/***********************************************************
 * EDRE_Query()
 *	Answer the query codes of src/EDRE/QUERY.cs that the program asks
 ***********************************************************/
int EDRE_Query(int sn, int code, int param)
{
	BOARD *b;

	if(code == 5 || code == 15)		/* APINUMDEV, BRDSERIALNO */
	{
		Board(0);
		if(code == 5)
			return Done(m_count);
		return Done((param >= 0 && param < m_count) ? m_boards[param].serial : EDRE_BAD_DEVICE);
	}
	if((b = Board(sn)) == NULL)
		return Done(EDRE_BAD_SN);
	switch(code)
	{
		case 10:	return Done(b->type);		/* BRDTYPE */
		case 0x10:	return Done(b->bus);		/* BRDBUSTYPE */
		case 100:	return Done(b->adc);		/* ADNUMCHAN */
		case 200:	return Done(b->dac);		/* DANUMCHAN */
		case 400:	return Done(b->nports);		/* DIONUMPORT */
		case 300:	return Done(b->ct);		/* CTNUM */
		case 140:	return Done(b->tmp);		/* ADNUMTMP */
		case 0x191:					/* DIOQRYPORT */
			return Done((param >= 0 && param < b->nports) ? b->ports[param] : EDRE_BAD_PORT);
		case 0x192:	return Done(b->width);		/* DIOPORTWIDTH */
		case 0x92:	return Done(b->nmodes);		/* ADNUMMODES */
		case 0x93:	return Done(Item(param, b->nmodes, b->modes));	/* ADMODES */
		case 0x90:	return Done(b->nranges);	/* ADNUMRANGES */
		case 0x91:	return Done(Item(param, b->nranges, b->ranges));	/* ADRANGES */
		case 0x8d:	return Done(b->cjc_chan);	/* ADAMBCHAN */
	}
	return Done(EDRE_BAD_QUERY);
}

/***********************************************************
 * Digital I/O: a written value is kept, and read back from
 * any port that is not input only
 ***********************************************************/
int EDRE_DioRead(int sn, int port, int *value)
{
	BOARD *b = Board(sn);
	KEPT *k;

	if(b == NULL)
		return Done(EDRE_BAD_SN);
	if(port < 0 || port >= b->nports)
		return Done(EDRE_BAD_PORT);
	k = Kept(sn, 0, port, 0);
	*value = (k != NULL && b->ports[port] != 1) ? k->value : b->din[port];
	return Done(EDRE_OK);
}

int EDRE_DioWrite(int sn, int port, int value)
{
	BOARD *b = Board(sn);
	KEPT *k;

	if(b == NULL)
		return Done(EDRE_BAD_SN);
	if(port < 0 || port >= b->nports)
		return Done(EDRE_BAD_PORT);
	if((k = Kept(sn, 0, port, 1)) != NULL)
		k->value = value;
	printf("EDRE_DioWrite %d %d %d\n", sn, port, value);
	fflush(stdout);
	return Done(EDRE_OK);
}

/***********************************************************
 * EDRE_ADSingle()
 *	Microvolts of an analog input or of the cold junction
 ***********************************************************/
int EDRE_ADSingle(int sn, int chan, int gain, int range, int *uv)
{
	BOARD *b = Board(sn);

	if(b == NULL)
		return Done(EDRE_BAD_SN);
	if(chan >= 0 && chan < b->adc)
		*uv = b->ain[chan];
	else if(chan == b->cjc_chan)
		*uv = b->cjc_uv;
	else
		return Done(EDRE_BAD_CHAN);
	return Done(EDRE_OK);
}

/***********************************************************
 * Counters: a read gives the loaded value plus the pulses
 * that the board file counts
 ***********************************************************/
static int Counter(int sn, int ct, BOARD **b)
{
	if((*b = Board(sn)) == NULL)
		return EDRE_BAD_SN;
	if(ct < 0 || ct >= (*b)->ct)
		return EDRE_BAD_CT;
	return EDRE_OK;
}

int EDRE_CTConfig(int sn, int ct, int mode, int type, int clksrc, int gatesrc)
{
	BOARD *b;
	return Done(Counter(sn, ct, &b));
}

int EDRE_CTSoftGate(int sn, int ct, int gate)
{
	BOARD *b;
	return Done(Counter(sn, ct, &b));
}

int EDRE_CTWrite(int sn, int ct, int value)
{
	BOARD *b;
	KEPT *k;
	int result = Counter(sn, ct, &b);

	if(result == EDRE_OK && (k = Kept(sn, 1, ct, 1)) != NULL)
		k->value = value;
	return Done(result);
}

int EDRE_CTRead(int sn, int ct, int *value)
{
	BOARD *b;
	KEPT *k;
	int result = Counter(sn, ct, &b);

	if(result == EDRE_OK)
	{
		k = Kept(sn, 1, ct, 0);
		*value = ((k != NULL) ? k->value : 0) + b->count[ct];
	}
	return Done(result);
}

/***********************************************************
 * Temperature, linear: millidegrees C
 ***********************************************************/
int EDRE_CalcCJCmC(int cjcuv)
{
	return cjcuv / 10;
}

int EDRE_CalcTCmC(int tctype, int tcuv, int ambientmc)
{
	/* Seebeck coefficients in uV/C of the types J, K, E, T, S, R, B, N, C */
	static const int seebeck[] = { 52, 41, 61, 41, 6, 6, 1, 27, 14 };

	if(tctype < 0 || tctype >= (int)(sizeof(seebeck) / sizeof(seebeck[0])))
		return ambientmc;
	return ambientmc + (int)((long long)tcuv * 1000 / seebeck[tctype]);
}

int EDRE_CalcRTDmC(int rtduv)
{
	/* PT100 at 1 mA: ohms = uV / 1000, C = (ohms - 100) / 0.385 */
	return (int)(((long long)rtduv - 100000) * 1000 / 385);
}
